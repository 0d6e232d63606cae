/*
 * A field holding a signature as points, with caller-supplied width and height callbacks; it
 * counts as empty when its value is null or a zero-length PointF array.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    public class EditableDataFieldSignature : EditableDataField
    {
        public Func<int> GetWidth { get; set; }
        public Func<int> GetHeight { get; set; }

        public EditableDataFieldSignature()
        {
        }

        public EditableDataFieldSignature(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object?> getValue,
            Action<object?> setValue) : base(viewModel, propertyName, getValue,
            setValue)
        {
        }

        public EditableDataFieldSignature(INotifyPropertyChanged viewModel,
            string propertyName,
            Func<object?> getValue) : base(viewModel, propertyName, getValue)
        {
        }

        /// <summary>
        /// A non-null value that is not a PointF array does not count as empty, since the cast
        /// yields null and null == 0 is false.
        /// </summary>
        public override bool IsValueEmpty => Value == null || (Value as PointF[])?.Length == 0;
    }
}
