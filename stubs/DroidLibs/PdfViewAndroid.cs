// Stands in for PDFViewAndroid's PDFView: a view that shows a PDF file, opened through FromFile(..).Show().
using System;
using Android.Content;
using Android.Graphics.Pdf;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace PDFViewAndroid
{
    public class PDFView : View
    {
        public PDFView(Context context) : base(context) { }
        public PDFView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public PDFView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected PDFView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        /// <summary>The file shown, null before the first Show.</summary>
        public string FileName { get; private set; }

        /// <summary>Pages of the shown file.</summary>
        public int PageCount { get; private set; }

        public Configurator FromFile(string fileName) => new Configurator(this, fileName);

        public class Configurator
        {
            private readonly PDFView _view;
            private readonly string _fileName;

            internal Configurator(PDFView view, string fileName)
            {
                _view = view;
                _fileName = fileName;
            }

            /// <summary>Opens the file and shows it from its first page.</summary>
            public void Show()
            {
                using var descriptor = ParcelFileDescriptor.Open(new Java.IO.File(_fileName), ParcelFileMode.ReadOnly);
                var renderer = new PdfRenderer(descriptor);
                _view.PageCount = renderer.PageCount;
                renderer.Close();
                _view.FileName = _fileName;
                _view.Invalidate();
            }
        }
    }
}
