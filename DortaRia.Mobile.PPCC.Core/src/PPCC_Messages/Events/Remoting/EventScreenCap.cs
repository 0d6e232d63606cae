namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Remoting
{
    /// <summary>
    /// the screen capture over cs message event
    /// </summary>
    internal class EventScreenCapFull : PPCCEvent
    {
        /// <summary>
        /// if initial or every xxx times. Could also be sent at specific data changes in future...
        /// </summary>
        public byte[] ImageFull;
        /// <summary>
        /// IndexNumber is shared with EventScreenCapPart so a receiver can order full frames and
        /// parts against each other.
        /// </summary>
        public int IndexNumber;

        public EventScreenCapFull() : base() { }

        public EventScreenCapFull(byte[] imageFull, int indexNumber)
        {
            ImageFull = imageFull;
            IndexNumber = indexNumber;
        }

        public override string ToString()
        {
            return "ScreenCapFull";
        }
    }

    /// <summary>
    /// Carries only the changed blocks of a screen capture; it is meaningful only on top of a
    /// previous full image.
    /// </summary>
    internal class EventScreenCapPart : PPCCEvent
    {
        public byte[] ImageChangedData;
        public int IndexNumber;

        /// <summary>
        /// the widht of block and startpoint and array will hold at each position the Block number in a defined Grid
        /// </summary>
        public int[] ChangedBlocks;

        public EventScreenCapPart() { }

        /// <summary>
        /// the changed image data or part of the image if the Block is 0-5
        /// </summary>
        /// <param name="imageChangedData"></param>
        /// <param name="changedBlocks"> the width of block and startpoint  </param>
        public EventScreenCapPart(byte[] imageChangedData, int[]changedBlocks, int indexNumber)
        {
            // The arrays are kept by reference, not copied; changing them after sending changes
            // the event.
            ChangedBlocks = changedBlocks;
            ImageChangedData = imageChangedData;
            IndexNumber = indexNumber;
            
        }
        public override string ToString()
        {
            return "ScreenCapPart";
        }
    }
}
