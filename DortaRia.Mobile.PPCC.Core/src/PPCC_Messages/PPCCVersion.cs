using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class PPCCVersion
    {
        public int Major;
        public int Minor;
        public int Build;
        public int Revision;

        /// <summary>
        /// The serializer needs a parameterless constructor.
        /// </summary>
        public PPCCVersion()
        {
            // Serializer needs a parameterless Construcor.
        }

        /// <summary>
        /// Build and Revision are -1 when the Version was created without them.
        /// </summary>
        public PPCCVersion(Version ver)
        {
            Major    = ver.Major;
            Minor    = ver.Minor;
            Build    = ver.Build;
            Revision = ver.Revision;
        }

        public override string ToString()
        {
            return ($"V{Major}.{Minor}.{Build}.{Revision}");
        }
    }
}
