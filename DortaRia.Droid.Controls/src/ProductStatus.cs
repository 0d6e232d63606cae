using Android.Content;
using Android.Views;
using Android.Util;
using Android.Widget;
using DortaRia.Droid.Controls.IxrorioMvxListView;

namespace DortaRia.Droid.Controls
{
	/// <summary>
	/// Draws nob bars and colours them by scaling the wanted and actual values against the max
	/// value. Call SetNumberOfBarsValue before the other setters, because the bar views must exist
	/// first.
	/// </summary>
	public class ProductStatus : LinearLayout
	{
		public int wv;
		public int av;
		public int mv;
		public int nob;

		public ProductStatus (Context context, IAttributeSet attrs) : base (context, attrs)
		{ }

		/// <summary>
		/// Rebuilds the bars from scratch, so any colours and margins set earlier are lost until
		/// the next value update.
		/// </summary>
		public void SetNumberOfBarsValue(int nobars)
		{
			this.nob = nobars;
			
			RemoveAllViews();
			TourStatus.CreateBars(this, nob);
		}
		
		/// <summary>
		/// Stores the value only and redraws nothing. Set it before the wanted or actual value,
		/// which do trigger a redraw.
		/// </summary>
		public void SetMaxValue(int maxVal)
		{
			this.mv = maxVal;
		}

		public void SetWantedValue(int wantVal)
		{
			wv = wantVal;

			UpdateControl();
		}

		public void SetActualValue(int actVal)
		{
			av = actVal;

			UpdateControl();
		}

		/// <summary>
		/// Fields start at zero, so with both values at zero this still redraws once bars exist.
		/// </summary>
		private void UpdateControl()
		{
			if(av >= 0 && wv >= 0)
			{
				UpdateControl(wv, av, mv, nob);
			}
		}

		private void UpdateControl(int wantedValue, int actualValue, int maxValue, int numberOfBarsValue)
		{
			// if we don't have the max value available we can get an exception
			// -> set the max value to 1
			if(maxValue == 0)
			{
				maxValue = 1;
			}
			
			//How much does one bar represent? Max/nob
			double barRepresenation = (double)maxValue / (double)numberOfBarsValue;

			double repr = 0;
			int actBars = 0;
			// Counts only whole bars that fit. With actual 6 and 2.5 per bar, 2.5 and 5.0 fit and
			// 7.5 overshoots, so 2 bars. Zero or negative values give 0 bars.
			while(repr < actualValue)
			{
				//Add the representation of one bar
				repr += barRepresenation;

				//If this is too much then break
				if(repr > actualValue)
					break;

				//Else add a bar
				actBars++;
			}

			int wantBars = 0;
			repr = 0;
			while(repr < wantedValue)
			{
				//Add the representation of one bar
				repr += barRepresenation;

				//If this is too much then break
				if(repr > wantedValue)
					break;

				//Else add a bar
				wantBars++;
			}

			actualValue = actBars;
			wantedValue = wantBars;

			//Set the colors and top margins of the bars
			if(numberOfBarsValue >= 0)
			{
				UpdateBarColorsAndHeights(wantedValue, actualValue, numberOfBarsValue);
			}
		}

		/// <summary>
		/// Here maxValue is the bar count. The guard skips the update if more bars are lit than
		/// exist.
		/// </summary>
		private void UpdateBarColorsAndHeights(int wantedValue, int actualValue, int maxValue)
		{
			if(maxValue < actualValue || maxValue < wantedValue)
				return;
			
			for(int i = 0; i < maxValue; i++)
			{
				ImageView v = (ImageView)GetChildAt(i);
				int barIndex = i + 1;

				v.SetImageResource(GetBarColor(barIndex, actualValue, wantedValue));
				var layoutPrms = v.LayoutParameters as MarginLayoutParams;
				layoutPrms.TopMargin = TourStatus.GetBarTopMargin(this, actualValue, barIndex);

				v.RequestLayout();
			}
		}

		/// <summary>
		/// Green marks bars within both values, red is wanted but not reached, yellow is reached
		/// beyond the wanted value, and white is neither.
		/// </summary>
		private int GetBarColor(int barIndex, int actualValue, int wantedValue)
		{
			//Unsolved, either above activated level or wanted
			if(barIndex > actualValue)
			{
				if(barIndex > wantedValue)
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
				if(barIndex > wantedValue)
				{
					if(barIndex > actualValue)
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
	}
}
