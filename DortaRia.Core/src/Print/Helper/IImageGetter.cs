/*
 * Supplies an ImageWithMultipleRefs for printing, keyed by a base image id plus added id fields
 * and sized by size and deltaSize. IPrinter exposes an instance as ImageGetter.
 */
using System.Collections.Generic;
using System.Drawing;
using DortaRia.Core.Work.Helper.Image;

namespace DortaRia.Core.Print.Helper
{
    public interface IImageGetter
    {
        ImageWithMultipleRefs GetBitmap(int imageIdBase, IList<string> imageIdAddFields, SizeF size, SizeF deltaSize);
    }
}
