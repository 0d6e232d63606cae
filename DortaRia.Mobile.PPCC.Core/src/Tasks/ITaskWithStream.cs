/*
 * A task that owns a Stream, with a flag and a method for closing it.
 */
using System.IO;

namespace DortaRia.Mobile.Ppcc.Core.Tasks
{
    public interface ITaskWithStream
    {
        Stream Stream { get; }

        void DoCloseStream();

        bool CloseStream { get; }
    }
}
