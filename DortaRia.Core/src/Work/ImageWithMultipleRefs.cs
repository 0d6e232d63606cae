using System;
using System.Threading;
using SkiaSharp;

namespace DortaRia.Core.Work.Helper.Image
{
    /// <summary>A bitmap shared by several users; it is disposed when the last one releases it.</summary>
    public class ImageWithMultipleRefs : IDisposable
    {
        private int _references;

        public ImageWithMultipleRefs(SKBitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public SKBitmap Bitmap { get; private set; }

        public int NumberOfReferences => Volatile.Read(ref _references);

        public void IncrementNumberOfReferences() => Interlocked.Increment(ref _references);

        /// <summary>Releases one reference; the bitmap goes with the last one.</summary>
        public void Dispose()
        {
            if (Interlocked.Decrement(ref _references) <= 0)
            {
                Bitmap?.Dispose();
                Bitmap = null;
            }
        }
    }
}
