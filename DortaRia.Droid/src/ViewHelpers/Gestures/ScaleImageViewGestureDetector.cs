using Android.Views;
using DortaRia.Droid.ViewHelpers.Controls;

namespace DortaRia.Droid.ViewHelpers.Gestures
{
	/// <summary>
	/// Turns horizontal flings into swipe events on the image, and double taps into a maximum zoom.
	/// </summary>
	public class ScaleImageViewGestureDetector : GestureDetector.SimpleOnGestureListener
	{
		private readonly ScaleImageView m_ScaleImageView;
		private MotionEvent _lastDownEvent;

		private const int SWIPE_THRESHOLD = 120;
		private const int SWIPE_VELOCITY_THRESHOLD = 200;

		public ScaleImageViewGestureDetector(ScaleImageView imageView)
		{
			m_ScaleImageView = imageView;
		}

		public override bool OnDown(MotionEvent e)
		{
			// This must be done as the ScaleView receives the down event, but the GestureDetector does not.
			_lastDownEvent = e;
			// Returning true claims the gesture so later fling and double-tap callbacks arrive.
			return true;
		}

		public override bool OnDoubleTap(MotionEvent e)
		{
			// on double tap zooms into the image
			m_ScaleImageView.MaxZoomTo((int)e.GetX(), (int)e.GetY());
			m_ScaleImageView.Cutting();
			return true;
		}


		public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
		{
			// While zoomed, flings are left to panning.
			if (m_ScaleImageView.IsScaled)
			{
				return false;
			}

			if (e1 == null)
			{
				// If received down event was not triggered on the ScaleView, OnDown was not called and the original MotionEvent is returned.
				// This method REQUIRED e1 not being null, so: use that event instead.
				e1 = _lastDownEvent;
			}

			// Horizontal-dominant flings count as handled even below the thresholds, so they are
			// never passed on as scrolls.
			bool isHandled = false;

			try
			{
				float diffY = e2.GetY() - e1.GetY();
				float diffX = e2.GetX() - e1.GetX();
				if (System.Math.Abs(diffX) > System.Math.Abs(diffY))
				{
					// Needs more than 120px of travel and more than 200px/s of speed to count as a
					// swipe.
					if (System.Math.Abs(diffX) > SWIPE_THRESHOLD
						&& System.Math.Abs(velocityX) > SWIPE_VELOCITY_THRESHOLD)
					{
						if (diffX > 0)
						{
							m_ScaleImageView.RaiseOnSwipeEvent(SwipeDirection.Right);
						}
						else
						{
							m_ScaleImageView.RaiseOnSwipeEvent(SwipeDirection.Left);
						}
					}

					isHandled = true;
				}
			}
			catch (System.Exception)
			{
			}

			return isHandled;
		}

	}
}
