/*
 * Draws order icons: a shape chosen from the largest product, filled with one vertical colour
 * stripe per product and labelled with the total planned amount. CreateIcon chains the helpers in
 * order. GetMaskPath builds the outline and CreateColoredBackground paints the stripes.
 * MaskColoredImage draws the outline and covers everything outside it with the theme background
 * colour. AddTextToShape then layers a centred number on top. GetTestDrawable runs the same chain
 * with random colours and a random number.
 */
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using AndroidX.Core.Content;
using System;
using System.Collections.Generic;
using System.Linq;
using _Microsoft.Android.Resource.Designer;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core;
using DortaRia.Core.ViewContracts.Data;
using Color = Android.Graphics.Color;
using Path = Android.Graphics.Path;

namespace DortaRia.Droid.Utils
{
    public class OrderIconFactory
	{
		/// <summary>
		/// Fallback divisor for the quantity label when the configured factor cannot be read
		/// through workContext.DB.
		/// </summary>
		const int DefaultQuantityDivisionFactor = 1000;

		/// <summary>
		/// An iconSize of -1 means the icon_large_circle dimension is used. The shape comes from
		/// the product with the highest PlannedAmount, and on a tie from the later one in the
		/// collection. An empty list gives the enum's default shape. Colours follow list order. A
		/// disabled icon or an empty list gets the single disabledColor, so the background is never
		/// built from an empty list.
		/// </summary>
		public static Drawable CreateIcon(ICollection<Product> productList, bool enabled, Color disabledColor, int iconSize = -1)
		{
			var resources = Application.Context.Resources;
			var workContext = UI.Resolve<IWorkContext>();
			var size = iconSize == -1 ? (int)(resources.GetDimension(Resource.Dimension.icon_large_circle)) : iconSize;
			var iconShape = productList.OrderBy(p => p.PlannedAmount).Select(p => p.ProduktGroup.Form).LastOrDefault();
			var path = GetMaskPath(iconShape, size);
			var listOfColors = new List<Color>();

			if (enabled && productList.Count > 0)
			{
				listOfColors.AddRange(productList.Select(p => ToColor(p.Color)));
			}
			else
			{
				listOfColors.Add(disabledColor);
			}
			var bitmap = CreateColoredBackground(listOfColors, size);
			var circle = MaskColoredImage(path, bitmap);

			// Divides the total planned amount by the factor and rounds with decimal Math.Round's
			// default to-even rule. A total of 2500 over 1000 gives 2.5, shown as "2", while 3500
			// gives "4".
			var quantityToShow = ((int)Math.Round(productList.Sum(x => x.PlannedAmount) / (decimal)(workContext.DB?.svz.OrderIconQuantityDivisionFactor ?? DefaultQuantityDivisionFactor))).ToString();

			return AddTextToShape(circle, quantityToShow, size, iconShape == IconShape.Triangle, listOfColors);
		}

		/// <summary>
		/// Reads the int as ARGB bytes. On a little-endian device cc[0] is the lowest byte, so
		/// 0x00FF0000 has alpha byte 0, which is treated as opaque, and gives opaque red.
		/// </summary>
		static Color ToColor(int c)
		{
			var cc = BitConverter.GetBytes(c);
			var transparency = cc[3] != 0 ? cc[3] : 255;
			return Color.Argb(transparency, cc[2], cc[1], cc[0]);
		}

		public static Drawable GetTestDrawable(IconShape iconShape)
		{
			var ct = AndroidUI.GetTopActivity();
			var size = (int)(ct.Resources.GetDimension(Resource.Dimension.icon_large_circle) * ct.Resources.DisplayMetrics.Density);
			var rnd = new Random();

			var colors = new List<Color>
			{
				Color.Red, Color.Blue, Color.DarkGreen, Color.Pink, Color.DarkGray, Color.DarkMagenta, Color.DarkOrange, Color.Silver
			};

			// Random.Next excludes the upper bound, so between one and six of the eight colours
			// are used, always taken from the front of the list.
			var colorCount = rnd.Next(1, colors.Count-1); 

			var listOfColors = colors.GetRange(0, colorCount);

			var bitmap = CreateColoredBackground(listOfColors, size);
			var circle = MaskColoredImage(GetMaskPath(iconShape, size), bitmap);
			return AddTextToShape(circle, rnd.Next(1, 15).ToString(), size, iconShape == IconShape.Triangle, listOfColors);
		}

		/// <summary>
		/// Stripes are ceil(size / count) wide and clamped to the right edge: size 100 with 3
		/// colours gives 0-34, 34-68 and 68-100. When rounding reaches the edge early the loop
		/// stops, so size 10 with 8 colours draws only five 2-pixel stripes. Each stripe gets a
		/// 2-pixel black outline.
		/// </summary>
		static Bitmap CreateColoredBackground(List<Color> colors, int size)
		{
			if (colors == null || colors.Count == 0)
			{
				return null;
			}

			Bitmap bitmap = Bitmap.CreateBitmap(size, size, Bitmap.Config.Argb8888);
			var canvas = new Canvas(bitmap);

			var stripeWidth = (int)Math.Ceiling((decimal)size / colors.Count);

			var stripeLeft = 0;
			var stripeRight = stripeWidth;
			foreach (var color in colors)
			{
				var rect = new Rect(stripeLeft, 0, stripeRight, size);
				var paint = new Paint();
				paint.SetStyle(Paint.Style.Fill);
				paint.Color = color;
				canvas.DrawRect(rect, paint);
				paint.SetStyle(Paint.Style.Stroke);
				paint.Color = Color.Black;
				paint.StrokeWidth = 2;
				canvas.DrawRect(rect, paint);
				stripeLeft = stripeRight;
				stripeRight += stripeWidth;
				if (stripeRight > size)
				{
					stripeRight = size;
				}
				if (stripeLeft == stripeRight)
				{
					break;
				}
			}

			return bitmap;
		}

		/// <summary>
		/// Points are inset to 1 % and 99 % of size, and the circle radius is size / 2.2. A shape
		/// value without a case leaves the path empty.
		/// </summary>
		static Path GetMaskPath(IconShape form, int size)
		{
			var p = new Path();
			var s1 = size * 0.01f;
			var s2 = size * 0.99f;

			var s3 = size * 0.01f;
			var s4 = size * 0.99f;

			switch (form)
			{
				case IconShape.Circle:
					p.AddCircle(size / 2.0f, size / 2.0f, size / 2.2f, Path.Direction.Ccw);
					break;
				case IconShape.Triangle:
					p.MoveTo(size * 0.5f, s3); // top
					p.LineTo(s1, s4); // bottomLeft
					p.LineTo(s2, s4); // bottomRight
					p.LineTo(size * 0.5f, s3); // top
					break;
				case IconShape.Diamante:
					p.MoveTo(size * 0.5f, s3); // top
					p.LineTo(s1, size * 0.5f); // left
					p.LineTo(size * 0.5f, s4); // bottom
					p.LineTo(s2, size * 0.5f); // right
					p.LineTo(size * 0.5f, s3); // top
					break;
				case IconShape.Quad:
					p.MoveTo(s1, s3); // topLeft
					p.LineTo(s1, s4); // bottomLeft
					p.LineTo(s2, s4); // bottomRight
					p.LineTo(s2, s3); // topRight
					p.LineTo(s1, s3); // topLeft					
					break;
				case IconShape.Tri:
					p.MoveTo(size / 3f, s3); // top
					p.LineTo(size / 1.5f, s3); // top2
					p.LineTo(s2, size / 3f); // top 3
					p.LineTo(s2, size / 1.5f); // bottom3
					p.LineTo(size / 1.5f, s4); // bottom
					p.LineTo(size / 3f, s4); // bottom2
					p.LineTo(s1, size / 1.5f); // bottom3
					p.LineTo(s1, size / 3f); // top3
					p.LineTo(size / 3f, s3); // top
					break;
				case IconShape.Arrow:
					p.MoveTo(size * 0.25f, s3); // top
					p.LineTo(size * 0.75f, s3); // top 2
					p.LineTo(s2, size * 0.5f); // right
					p.LineTo(size * 0.75f, s4); // bottom
					p.LineTo(size * 0.25f, s4); // bottom2
					p.LineTo(s1, size * 0.5f); // left
					p.LineTo(size * 0.25f, s3); // top
					break;
				case IconShape.Pfeil:
					p.MoveTo(size * 0.25f, s3); // top
					p.LineTo(size * 0.5f, size * 0.25f); // arrow top
					p.LineTo(size * 0.75f, s3); // top 2
					p.LineTo(size * 0.75f, size * 0.35f); // arrow start top 
					p.LineTo(s2, size * 0.5f); // right
					p.LineTo(size * 0.75f, size * 0.65f); // arrow start bottom
					p.LineTo(size * 0.75f, s4); // bottom
					p.LineTo(size * 0.5f, size * 0.75f); // arrow bottom
					p.LineTo(size * 0.25f, s4); // bottom2
					p.LineTo(size * 0.25f, size * 0.65f);  // arrow start bottom
					p.LineTo(s1, size * 0.5f); // left
					p.LineTo(size * 0.25f, size * 0.35f); // arrow start top
					p.LineTo(size * 0.25f, s3); // top
					break;
			}
			return p;
		}

		/// <summary>
		/// The clip is set after the stripes and outline are drawn, so the following DrawColor
		/// paints the theme background only outside the path and the striped interior stays
		/// visible. If clipping throws, the error is logged and the fill is not limited to the
		/// outside of the path.
		/// </summary>
		static Drawable MaskColoredImage(Path mask, Bitmap image)
		{
			using Bitmap output = Bitmap.CreateBitmap(image.Width, image.Height, Bitmap.Config.Argb8888);
			var canvas = new Canvas(output);

			var paint = new Paint
			{
				Color = Color.Black,
				AntiAlias = true,
				StrokeWidth = 10
			};
			paint.SetStyle(Paint.Style.Stroke);

			canvas.DrawBitmap(image, 0, 0, null);

			canvas.DrawPath(mask, paint);

			try
			{
				// ClipOutPath is used above API level 26. Lower levels use ClipPath with the
				// Difference region op, which likewise keeps only the area outside the path.
				if ((int)Build.VERSION.SdkInt > 26)
				{
					canvas.ClipOutPath(mask);
				}
				else
				{
					canvas.ClipPath(mask, Region.Op.Difference);
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex, "canvas.ClipPath() not supported!");
			}

			var ctx = Application.Context;

			var themeColor = new Color(ContextCompat.GetColor(ctx, Resource.Color.themebg));
			canvas.DrawColor(themeColor);
			return new BitmapDrawable(ctx.Resources, output);
		}

		static Drawable AddTextToShape(Drawable shape, string text, int size, bool isTriangle, List<Color> listOfColors)
		{
			using Bitmap bitmap = Bitmap.CreateBitmap(size, size, Bitmap.Config.Argb8888);
			var c = new Canvas(bitmap);
			var paint = new Paint
			{
				TextAlign = Paint.Align.Center,
				TextSize = size / 2f,
				Color = GetTextColor(listOfColors.FirstOrDefault()),
			};

			shape.Draw(c); // Draw background image

			var centerX = c.Width / 2f;
			// Subtracting the mean of descent and ascent moves the baseline so that the text's
			// vertical middle sits at the canvas centre.
			var centerY = c.Height / 2f - ((paint.Descent() + paint.Ascent()) / 2); // Align the centerX and centerY to the text
			// A triangle's visual centre is lower, so the text moves down by a sixth of the
			// height.
			if (isTriangle)
			{
				centerY += c.Height / 6f;
			}

			c.DrawText(text, centerX, centerY, paint); // Draw the quantityText
			// White text gets a 3-pixel black outline for contrast unless the first stripe is
			// black.
			if (paint.Color == Color.White && listOfColors.FirstOrDefault() != Color.Black)
			{
				paint.SetStyle(Paint.Style.Stroke);
				paint.StrokeWidth = 3;
				paint.Color = Color.Black;
				c.DrawText(text, centerX, centerY, paint); // Draw the quantityText
			}

			paint.Dispose();

			var app = Application.Context;

			var dr2 = new BitmapDrawable(app.Resources, bitmap); // Create a Bitmap Drawable

			// The text bitmap is layered over the shape drawable rather than replacing it.
			return new LayerDrawable(new[] { shape, dr2 });
		}

		static Color GetTextColor(Color background)
		{
			// 130 is the cutoff on GetBrightness's 0-255 scale. Pure red scores 125 and gets white
			// text; yellow scores 246 and gets black.
			return GetBrightness(background) < 130 ? Color.White : Color.Black;
		}

		/// <summary>
		/// Weighted perceived brightness: the square root of 0.241 R squared plus 0.691 G squared
		/// plus 0.068 B squared.
		/// </summary>
		static int GetBrightness(Color c)
		{
			return (int)Math.Sqrt(
				(c.R * c.R * .241) +
				(c.G * c.G * .691) +
				(c.B * c.B * .068));
		}
	}
}
