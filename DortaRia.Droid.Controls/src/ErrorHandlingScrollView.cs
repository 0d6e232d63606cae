/*
 * A scroll view that swallows any exception thrown by the base size-change handling, so such a
 * failure does not propagate out of layout.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace DortaRia.Droid.Controls
{
	public class ErrorHandlingScrollView : ScrollView
	{
		public ErrorHandlingScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
		{}

		protected override void OnSizeChanged (int w, int h, int oldw, int oldh)
		{
			try
			{
				base.OnSizeChanged(w, h, oldw, oldh);
			}
			catch(Exception)
			{
			}
		}
	}
}
