/*
 * Immutable command pairing a MSys ID with a RegisterFeature; it has no parameterless constructor,
 * so both values come from the constructor.
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem
{
    [Serializable]
    public class HasRegisterFeature : IPpccCmd
    {
        public int MSysId { get; }
        public RegisterFeature RegisterFeature { get; }

        public HasRegisterFeature(int mSysId, RegisterFeature registerFeature)
        {
            MSysId = mSysId;
            RegisterFeature = registerFeature;
        }
    }
}
