using System.IO;

namespace DortaRia.Mobile.Registers.Shared.IO.Contracts
{
    /// <summary>
    /// A serial link to a device: opened and closed by the caller, written to with whole
    /// messages and read byte by byte from its stream.
    /// </summary>
    public interface ISerialDevice
    {
        /// <summary>
        /// Opens the link; false when the port can't be opened.
        /// </summary>
        bool Open();

        void Close();

        /// <summary>
        /// The received bytes. ReadByte gives -1 when nothing more arrives.
        /// </summary>
        Stream BaseStream { get; }

        void Write(byte[] buffer, int offset, int count);
    }
}
