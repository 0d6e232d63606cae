/*
 * Holds a list of image objects of any type with one shared image size; the list starts empty.
 */
using System.Collections.Generic;
using System.Drawing;

namespace DortaRia.Core.Utils
{
    public class ImageList
    {
        public Size ImageSize { get; set; }
        public List<object> Images { get; set; }

        public ImageList()
        {
            Images = new List<object>();
        }
    }
}
