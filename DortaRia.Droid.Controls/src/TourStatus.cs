/*
 * Draws a row of equal-width bar images, where the maximum sets how many bars exist and the wanted
 * and actual values choose each bar's color and height. SetMaxValue must be called first to create
 * the bars. SetWantedValue only stores its value, so it must come before SetActualValue, which is
 * the call that repaints. The static helpers for creating bars and computing margins take any
 * LinearLayout, so other layouts can share them.
 */
using Android.Content;
using Android.Views;
using Android.Util;
using Android.Widget;
using DortaRia.Droid.Controls.IxrorioMvxListView;

namespace DortaRia.Droid.Controls
{
	public class TourStatus : LinearLayout
	{
		private int wv;
		private int av;
		private int mv;

		public TourStatus (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		public void SetMaxValue(int maxVal)
		{
			mv = maxVal;

			if(mv > 0)
			{
				CreateBars(this, mv);
			}
		}

		public void SetWantedValue(int wantVal)
		{
			wv = wantVal;
		}

		public void SetActualValue(int actVal)
		{
			av = actVal;

			if(av >= 0 && wv >= 0)
			{
				UpdateBarColorsAndHeights(wv, av, mv);
			}
		}

		public static void CreateBars(LinearLayout layout, int maxVal)
		{
			// Setting WeightSum to the bar count, with weight 1 and width 0 per bar, splits the
			// width evenly.
			layout.WeightSum = maxVal;

			var leftMargin = DpToPx(layout, 1);
			var padding = DpToPx(layout, 5);
			var topMargin = DpToPx(layout, 10);

			layout.SetPadding(padding, padding, padding, padding);

			for(int i = 0; i < maxVal; i++)
			{
				var imgView = new ImageView(layout.Context);
				var prms = new LinearLayout.LayoutParams(0, LayoutParams.MatchParent, 1.0f);
				prms.SetMargins(leftMargin, topMargin, 0, 0);
				prms.Gravity = GravityFlags.Bottom;
				imgView.LayoutParameters = prms;

				imgView.SetImageResource(Controls.Resource.Drawable.drawagreenrectangle);

				layout.AddView(imgView, i);
				// Each bar's id is its index, from 0 to maxVal-1.
				imgView.Id = i;
				imgView.Visibility = ViewStates.Visible;
			}
		}

		private void UpdateBarColorsAndHeights(int wantedValue, int actualValue, int maxValue)
		{
			// Repainting is skipped when either value exceeds the bar count.
			if(maxValue < actualValue || maxValue < wantedValue)
				return;
			
			for(int i = 0; i < maxValue; i++)
			{
				ImageView v = (ImageView)GetChildAt(i);
				int barIndex = i + 1;

				v.SetImageResource(GetBarColor(barIndex));
				var layoutPrms = v.LayoutParameters as MarginLayoutParams;
				layoutPrms.TopMargin = GetBarTopMargin(this, av, barIndex);
				v.LayoutParameters = layoutPrms;
			}
		}

		/// <summary>
		/// Bars up to the actual value are green if they are also within the wanted value and
		/// yellow otherwise; bars above the actual value are red up to the wanted value and white
		/// beyond it. With actual 2, wanted 4 and max 5, the bars are green, green, red, red,
		/// white.
		/// </summary>
		private int GetBarColor(int barIndex)
		{
			//Unsolved, either above activated level or wanted
			if(barIndex > av)
			{
				if(barIndex > wv)
				{
					return Controls.Resource.Drawable.drawawhiterectangle;
				}
				else
				{
					return Controls.Resource.Drawable.drawaredrectangle;
				}
			}
			else
			{
				if(barIndex > wv)
				{
					if(barIndex > av)
					{
						return Controls.Resource.Drawable.drawawhiterectangle;
					}
					else
					{
						return Controls.Resource.Drawable.drawayellowrectangle;
					}
				}
				else
				{
					return Controls.Resource.Drawable.drawagreenrectangle;
				}
			}
		}

		public static int GetBarTopMargin(LinearLayout view, int av, int barIndex)
		{
			// Only the bar at the actual index gets no top margin, so it stands 8 dp taller than
			// the others.
			int heightDp = barIndex == av ? 0 : 8;
			return DpToPx(view, heightDp);
		}

		private static int DpToPx(LinearLayout view, int dp)
		{
			// The dp value is scaled by the display density and truncated, so 8 dp at density 2.0
			// becomes 16 px.
			return (int)Android.Util.TypedValue.ApplyDimension (ComplexUnitType.Dip, dp, view.Resources.DisplayMetrics);
		}
	}
}
