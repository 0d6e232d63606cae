/*
 * Describes a directory tree node and packs FileAttributes, a does-not-exist marker and a
 * child-list-complete flag into one int.
 */
using System.IO;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    public class Dir
    {
        const int FileAttributesNotSet = -2147483646;
        const int DirDoesNotExist = -2147483647;
        const int ChildListCompleteAttr = 1073741824;
        /// <summary>
        /// Equals ~ChildListCompleteAttr, so masking with it removes only the flag bit and leaves
        /// the negative markers intact for the comparisons below.
        /// </summary>
        const int AllOtherChildListCompleteAttr = -(ChildListCompleteAttr + 1);
        private int attributes;

        public Dir()
        {
            attributes = FileAttributesNotSet;
        }

        public string Name { get; set; }

        public FileAttributes Attributes
        {
            get => (FileAttributes)(attributes & AllOtherChildListCompleteAttr);
            set
            {
                int flagsInt = attributes & ChildListCompleteAttr;
                attributes = (int)value | flagsInt;
            }
        }

        /// <summary>
        /// A new Dir holds FileAttributesNotSet, so AttributesSet is false while Exists is true.
        /// After SetDoesNotExist both are false. Assigned attributes are non-negative and make both
        /// true.
        /// </summary>
        public bool AttributesSet => (attributes & AllOtherChildListCompleteAttr) > FileAttributesNotSet;
        /// <summary>
        /// Overwrites the whole int, so it also clears the child-list-complete flag.
        /// </summary>
        public void SetDoesNotExist() =>  attributes = DirDoesNotExist;
        public bool Exists => (attributes & AllOtherChildListCompleteAttr) > DirDoesNotExist;
        public void SetChildListComplete() => attributes |= ChildListCompleteAttr;
        public bool ChildListComplete => ((attributes & ChildListCompleteAttr) != 0);

        public Dir[] SubDir { get; set; }
        public InfoFile[] Files { get; set; }
    }
}
