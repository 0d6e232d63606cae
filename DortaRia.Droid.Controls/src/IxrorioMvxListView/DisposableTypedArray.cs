using System;
using System.Collections;
using System.Collections.Generic;
using Android.Content.Res;

namespace DortaRia.Droid.Controls.IxrorioMvxListView
{
    /// <summary>
    /// A TypedArray that is recycled when disposed. Enumerating it gives the indexes of the
    /// attributes that have a value, in the order ObtainStyledAttributes reports them.
    /// </summary>
    public sealed class DisposableTypedArray : IDisposable, IEnumerable<int>
    {
        private readonly TypedArray _typedArray;

        public DisposableTypedArray(TypedArray typedArray)
        {
            _typedArray = typedArray;
        }

        public int GetResourceId(int index, int defValue) => _typedArray.GetResourceId(index, defValue);

        public string GetString(int index) => _typedArray.GetString(index);

        public IEnumerator<int> GetEnumerator()
        {
            for (int i = 0; i < _typedArray.IndexCount; i++)
            {
                yield return _typedArray.GetIndex(i);
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose()
        {
            _typedArray.Recycle();
        }
    }
}
