/*
 * Defines a gauge part that shows one monitored value as a vertical bar, a horizontal bar or a
 * round meter, set up with a device address, a data type, alarm limits, colors, images and meter
 * angles. The same settings feed two outputs. DrawIndicatorType paints a GDI+ preview bitmap,
 * which UpdatePartsView uses in the editor, and GetHtmlString, GetCssString and GetJSString emit
 * SVG markup, a CSS rule and a JavaScript constructor call for the generated page. Changing
 * DataType rounds the limits and clamps them into the type's numeric range through SetLimit. Check
 * relies on CheckLimit to demand that Max, the enabled thresholds and Min run in strict order.
 * Image references in the HTML come from a callback registered with SetSavePictureCallback; until
 * one is set, every image href is written empty.
 */
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPAddinParts.SimpleGauge.Properties;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace belnofen.rgp30.RGPAddinParts.SimpleGauge
{
	/// <summary>
	/// メータ
	/// </summary>
	public class RGPSGaugeV : RGPParts, IAddinParts
	{
		#region 定数定義
		/// <summary>
		/// The scale strip or ring is 10% of the part's smaller side, truncated to int by
		/// ScaleWidth. For example, a 200 x 80 part gets an 8 px scale.
		/// </summary>
		internal const double ScaleRatio = 0.1; //スケール幅比率
		#endregion
		#region メンバ変数定義
		/// <summary>
		/// Reported as the only read address by GetReadAddresses and written as readIndex by
		/// GetJSString. The parameterless constructor leaves it null.
		/// </summary>
		private DevAddress _monitorAddress = null;
		private GaugeTypeEnum _gaugeType = GaugeTypeEnum.Vertical;
		private DataTypeEnum _dataType = DataTypeEnum.I16;
		/// <summary>
		/// Holds the range (Max, Min), the four alarm thresholds and their enable flags. DataType
		/// clamps it through SetLimit, Check validates it through CheckLimit, and the renderers
		/// turn it into colored bands.
		/// </summary>
		private Limit _limit = new Limit();
		/// <summary>
		/// The gauge area is inset from the part bounds by this padding. The ShowScale setter and
		/// SetDefaultLayout reset it to zero.
		/// </summary>
		private Padding _margin = new Padding(0);
		/// <summary>
		/// Built with FromArgb, so the value is a plain ARGB color rather than a named known color.
		/// This is the same form the ...ColorX setters produce when values come back from XML.
		/// </summary>
		private Color _baseColor = Color.FromArgb(Color.Transparent.ToArgb());
		private RGPImage _baseImage = null;
		/// <summary>
		/// The integer value of this enum is the step, in percent of the scale, between tick lines.
		/// None suppresses ticks in every renderer.
		/// </summary>
		private ScaleIntervalEnum _scaleInterval = ScaleIntervalEnum.None;
		private Color _scaleLineColor = Color.FromArgb(Color.Black.ToArgb());
		private Color _LHColor = Color.FromArgb(Color.Yellow.ToArgb());
		private Color _LLHHColor = Color.FromArgb(Color.Red.ToArgb());
		private bool _showScale = false;
		private Color _plateColor = Color.FromArgb(Color.Transparent.ToArgb());
		private RGPImage _plateImage = null;
		private Color _indicatorColor = Color.FromArgb(Color.Blue.ToArgb());
		private IndicatorTypeEnum _indicatorType = IndicatorTypeEnum.A;
		/// <summary>
		/// Meter angles are measured clockwise in degrees with 0 pointing straight up. With these
		/// defaults the sweep runs 180 degrees from 270 (left) through 0 (top) to StopAngle 90
		/// (right).
		/// </summary>
		private double _startAngle = 270;
		private double _deltaAngle = 180;
		/// <summary>
		/// Turns an RGPImage into the href written into the HTML. GetPicturePath returns an empty
		/// string while this is null.
		/// </summary>
		SavePictureDelegate _cbSavePicture = null;
		#endregion
		#region public static メソッド
		/// <summary>
		/// Parts制限値による補正
		/// </summary>
		/// <param name="dataType">Parts データタイプ</param>
		/// <returns>HighLow値をDbl型化したもの</returns>
		private static HL GetNativeHL(DataTypeEnum dataType)
		{
			// Each case sets H and L to the bounds of the matching integer type. For Float they
			// are the decimal range cast to float, about plus or minus 7.9e28, passed through
			// RGPTools.FloatFmt. A data type not listed leaves the HL as newly constructed.
			HL hl = new HL();

			switch (dataType)
			{
				case DataTypeEnum.Float:
					hl.H = RGPTools.FloatFmt((float)decimal.MaxValue);
					hl.L = RGPTools.FloatFmt((float)decimal.MinValue);
					break;
				case DataTypeEnum.I8:
					hl.H = sbyte.MaxValue;
					hl.L = sbyte.MinValue;
					break;
				case DataTypeEnum.U8:
					hl.H = byte.MaxValue;
					hl.L = 0;
					break;
				case DataTypeEnum.I16:
					hl.H = short.MaxValue;
					hl.L = short.MinValue;
					break;
				case DataTypeEnum.U16:
					hl.H = ushort.MaxValue;
					hl.L = 0;
					break;
				case DataTypeEnum.I32:
					hl.H = int.MaxValue;
					hl.L = int.MinValue;
					break;
                case DataTypeEnum.U32:
					hl.H = uint.MaxValue;
					hl.L = 0;
					break;
            }

			return hl;
		}

		/// <summary>
		/// Clamps each of Max, Min, HH, H, L and LL into the native range of dataType and returns
		/// that range; disabled thresholds are clamped too. For U8, a Max of 300 becomes 255 and an
		/// LL of -5 becomes 0. The values are only clamped, not put in order against each other;
		/// CheckLimit does that check.
		/// </summary>
		public static HL SetLimit(DataTypeEnum dataType, ref Limit limit)
		{
			//リミット値制限
			HL hl = GetNativeHL(dataType);

			if (limit.Max > hl.H) limit.Max = hl.H;
			if (limit.Max < hl.L) limit.Max = hl.L;
			if (limit.Min > hl.H) limit.Min = hl.H;
			if (limit.Min < hl.L) limit.Min = hl.L;
			if (limit.HH > hl.H) limit.HH = hl.H;
			if (limit.HH < hl.L) limit.HH = hl.L;
			if (limit.H > hl.H) limit.H = hl.H;
			if (limit.H < hl.L) limit.H = hl.L;
			if (limit.L > hl.H) limit.L = hl.H;
			if (limit.L < hl.L) limit.L = hl.L;
			if (limit.LL > hl.H) limit.LL = hl.H;
			if (limit.LL < hl.L) limit.LL = hl.L;

			return hl;
		}

		/// <summary>
		/// Unpacks the part's current properties into the full overload. StopAngle is derived from
		/// StartAngle and DeltaAngle, and ScaleWidth and IndicatorWidth from the part size.
		/// BaseImage must be non-null here because GetImage is called on it directly.
		/// </summary>
		public static Image DrawIndicatorType(RGPSGaugeV _parts)
		{
			return DrawIndicatorType
			(
				_parts.UID,
				_parts.Size,
				_parts.GaugeType,
				_parts.Limit,
				_parts.BaseColor,
				_parts.BaseImage.GetImage(_parts.Size),
				_parts.Margin,
				_parts.ScaleInterval,
				_parts.ScaleWidth,
				_parts.LLHHColor,
				_parts.LHColor,
				_parts.ScaleLineColor,
				_parts.IndicatorType,
				_parts.IndicatorWidth,
				_parts.StartAngle,
				_parts.StopAngle,
				_parts.IndicatorColor,
				_parts.ShowScale
			);
		}
		/// <summary>
		/// Paints into a working bitmap and returns a clone, so the caller owns the result while
		/// the bitmap, graphics and brushes are disposed. Drawing order is base color, base image,
		/// alarm bands, tick lines and finally the indicator. Later layers cover earlier ones, so
		/// changing the order changes what stays visible.
		/// </summary>
		public static Image DrawIndicatorType(
			string uid,
			Size size,
			GaugeTypeEnum gaugeType,
			Limit limit,
			Color bgColor,
			Image bgImage,
			Padding margin,
			ScaleIntervalEnum scaleInterval,
			int scaleWidth,
			Color LLHHColor,
			Color LHColor,
			Color scaleColor,
			IndicatorTypeEnum indicatorType,
			int indicatorWidth,
			double sttA,
			double stpA,
			Color indicatorColor,
			bool showScale)
		{
			// A meter is drawn square on the smaller side so its elliptical clip becomes a circle.
			// For example, 200 x 120 becomes 120 x 120.
			if (gaugeType == GaugeTypeEnum.Meter)
			{
				int fixSize = size.Height > size.Width ? size.Width : size.Height;
				size = new Size(fixSize, fixSize);
			}
			using (Bitmap bitmap = new Bitmap(size.Width, size.Height))
			{
				using (Graphics canvas = Graphics.FromImage(bitmap))
				{
					using (Brush baseBrush = new SolidBrush(bgColor))
					{
						if (gaugeType == GaugeTypeEnum.Meter)
						{
							using (GraphicsPath rgn = new GraphicsPath())
							{
								// On a fresh bitmap the visible clip bounds are the whole bitmap,
								// so the clip is the inscribed circle. It is set before the base
								// fill so the background color and image do not reach the corners.
								rgn.AddEllipse(canvas.VisibleClipBounds);
								Region region = new Region(rgn);
								canvas.Clip = region;
							}
						}
						canvas.FillRectangle(baseBrush, 0, 0, size.Width, size.Height);
						if (bgImage != null)
						{
							canvas.DrawImage(bgImage, new Rectangle(0, 0, size.Width, size.Height));
						}

						//総表示領域
						RectangleF rectGauge = new RectangleF(margin.Left, margin.Top, size.Width - margin.Horizontal, size.Height - margin.Vertical);

						//目盛領域
						RectangleF rectScale = RectangleF.Empty;
						// Vertical bars keep the scale strip along the left edge of the gauge
						// area, and horizontal bars keep it along the bottom edge. A meter leaves
						// the strip empty and draws its ring from rectGauge instead.
						if (gaugeType == GaugeTypeEnum.Vertical)
						{
							rectScale = new RectangleF(rectGauge.X, rectGauge.Y, scaleWidth, rectGauge.Height);
						}
						else if (gaugeType == GaugeTypeEnum.Horizontal)
						{
							rectScale = new RectangleF(rectGauge.Left, rectGauge.Bottom - scaleWidth, rectGauge.Width, scaleWidth);
						}

						//垂直/水平の表示
						if (gaugeType == GaugeTypeEnum.Vertical)
						{
							if (showScale)
							{
								//LH領域
								if (limit.EnableH)
								{
									// The high band height is the share of the range between H and
									// Max times the strip height, anchored at the top. For Max
									// 100, Min 0, H 80 and a 200 px strip, that is 20/100 * 200 =
									// 40 px. Math.Abs keeps the size positive when Max is below
									// Min.
									float hh = (float)(Math.Abs((limit.Max - limit.H) / (limit.Max - limit.Min)) * rectScale.Height);
									using (Brush lhBrush = new SolidBrush(LHColor))
									{
										canvas.FillRectangle(lhBrush, rectScale.Left, rectScale.Top, rectScale.Width, hh);
									}
								}
								if (limit.EnableHH)
								{
									// HH is painted after H over the same top-anchored area, so
									// only the part of the H band beyond HH keeps the H color.
									// With HH 90 in the example above, the top 20 px show the HH
									// color and the next 20 px the H color.
									float hh = (float)(Math.Abs((limit.Max - limit.HH) / (limit.Max - limit.Min)) * rectScale.Height);
									using (Brush llhhBrush = new SolidBrush(LLHHColor))
									{
										canvas.FillRectangle(llhhBrush, rectScale.Left, rectScale.Top, rectScale.Width, hh);
									}
								}
								if (limit.EnableL)
								{
									// Low bands grow upward from the bottom of the strip by the
									// share of the range between Min and the threshold. LL is
									// painted after L so the part nearest Min shows the LL color.
									float ll = (float)(Math.Abs((limit.L - limit.Min) / (limit.Max - limit.Min)) * rectScale.Height);
									using (Brush lhBrush = new SolidBrush(LHColor))
									{
										canvas.FillRectangle(lhBrush, rectScale.Left, rectScale.Bottom - ll, rectScale.Width, ll);
									}
								}
								if (limit.EnableLL)
								{
									float ll = (float)(Math.Abs((limit.LL - limit.Min) / (limit.Max - limit.Min)) * rectScale.Height);
									using (Brush llhhBrush = new SolidBrush(LLHHColor))
									{
										canvas.FillRectangle(llhhBrush, rectScale.Left, rectScale.Bottom - ll, rectScale.Width, ll);
									}
								}

								//目盛線
								if (scaleInterval != ScaleIntervalEnum.None)
								{
									// Ticks are drawn at i percent of the strip from the top for i
									// = 0, si, 2si and so on, up to 100. A step of 25 gives five
									// lines at 0, 25, 50, 75 and 100 percent. A step that does not
									// divide 100, such as 30, stops at 90 with no line at the
									// bottom.
									int si = (int)scaleInterval;

									for (int i = 0; i <= 100; i += si)
									{
										using (Pen pen = new Pen(scaleColor))
										{
											double pp = rectScale.Top + i / 100.0 * rectScale.Height;
											canvas.DrawLine(pen, rectScale.Left, (float)pp, rectScale.Right, (float)pp);
										}
									}
								}
							}
							// The indicator is drawn after the scale so it lies over the bands. It
							// is placed in the whole gauge area, not just the strip.
							SetPreviewIndicatorV(canvas, rectGauge, indicatorType, indicatorWidth, indicatorColor);
						}
						else if (gaugeType == GaugeTypeEnum.Horizontal)
						{
							if (showScale)
							{
								if (limit.EnableH)
								{
									// Horizontal bars mirror the vertical layout: Max is at the
									// right, so H and HH bands grow leftward from the right end
									// and L and LL bands grow rightward from the left end.
									float hh = (float)(Math.Abs((limit.Max - limit.H) / (limit.Max - limit.Min)) * rectScale.Width);
									using (Brush lhBrush = new SolidBrush(LHColor))
									{
										canvas.FillRectangle(lhBrush, rectScale.Right - hh, rectScale.Top, hh, rectScale.Height);
									}
								}
								if (limit.EnableHH)
								{
									float hh = (float)(Math.Abs((limit.Max - limit.HH) / (limit.Max - limit.Min)) * rectScale.Width);
									using (Brush llhhBrush = new SolidBrush(LLHHColor))
									{
										canvas.FillRectangle(llhhBrush, rectScale.Right - hh, rectScale.Top, hh, rectScale.Height);
									}
								}
								if (limit.EnableL)
								{
									float ll = (float)(Math.Abs((limit.L - limit.Min) / (limit.Max - limit.Min)) * rectScale.Width);
									using (Brush lhBrush = new SolidBrush(LHColor))
									{
										canvas.FillRectangle(lhBrush, rectScale.Left, rectScale.Top, ll, rectScale.Height);
									}
								}
								if (limit.EnableLL)
								{
									float ll = (float)(Math.Abs((limit.LL - limit.Min) / (limit.Max - limit.Min)) * rectScale.Width);
									using (Brush llhhBrush = new SolidBrush(LLHHColor))
									{
										canvas.FillRectangle(llhhBrush, rectScale.Left, rectScale.Top, ll, rectScale.Height);
									}
								}

								//目盛線
								if (scaleInterval != ScaleIntervalEnum.None)
								{
									int si = (int)scaleInterval;

									for (int i = 0; i <= 100; i += si)
									{
										using (Pen pen = new Pen(scaleColor))
										{
											// Tick positions run from the left end of the strip,
											// so 0 percent is the left edge.
											double pp = rectScale.Left + i / 100.0 * rectScale.Width;
											canvas.DrawLine(pen, (float)pp, rectScale.Top, (float)pp, rectScale.Bottom);
										}
									}
								}
							}
							SetPreviewIndicatorH(canvas, rectGauge, indicatorType, indicatorWidth, indicatorColor);
						}
						else if (gaugeType == GaugeTypeEnum.Meter)
						{
							// ScaleWidth is int-truncated, so with the first overload a meter
							// whose side is under 10 px gets 0 here. In that case neither the ring
							// nor the needle is drawn.
							if (scaleWidth > 0)
							{
								if (showScale)
								{
									// The arc path is inset by half the scale width because a pen
									// of width scaleWidth is centered on its path. This keeps the
									// outer edge of the stroke on the border of the gauge area.
									RectangleF rectGauge2 = new RectangleF(
										rectGauge.Left + scaleWidth / 2,
										rectGauge.Top + scaleWidth / 2,
										rectGauge.Width - scaleWidth,
										rectGauge.Height - scaleWidth);
									// Computes the clockwise sweep from start to stop. For start
									// 270 and stop 90, the sweep is 90 + 360 - 270 = 180. When
									// stop equals start the result is 360, a full circle, because
									// only values over 360 are reduced.
									double deltaA = stpA + 360 - sttA;
									if (deltaA > 360)
									{
										deltaA -= 360;
									}
									if (limit.EnableH)
									{
										// GDI+ measures arc angles clockwise from the positive x
										// axis, so subtracting 90 converts the gauge's top-zero
										// angles. The H arc ends at the stop angle and extends
										// back hh degrees. For Max 100, Min 0, H 80 and a 180
										// degree sweep, that is 36 degrees.
										float hh = (float)(Math.Abs((limit.Max - limit.H) / (limit.Max - limit.Min)) * deltaA);
										using (Pen pen = new Pen(LHColor, scaleWidth))
										{
											canvas.DrawArc(pen, rectGauge2, (float)stpA - 90 - hh, hh);
										}
									}
									if (limit.EnableHH)
									{
										float hh = (float)(Math.Abs((limit.Max - limit.HH) / (limit.Max - limit.Min)) * deltaA);
										using (Pen pen = new Pen(LLHHColor, scaleWidth))
										{
											// Like the bar case, HH is stroked after H over the
											// same end of the sweep, so it covers the part of the
											// H arc nearest the stop angle.
											canvas.DrawArc(pen, rectGauge2, (float)stpA - 90 - hh, hh);
										}
									}
									if (limit.EnableL)
									{
										float ll = (float)(Math.Abs((limit.L - limit.Min) / (limit.Max - limit.Min)) * deltaA);
										using (Pen pen = new Pen(LHColor, scaleWidth))
										{
											// Low arcs begin at the start angle and run clockwise
											// by their share of the sweep. The LL arc is stroked
											// after the L arc so it covers the part nearest the
											// start.
											canvas.DrawArc(pen, rectGauge2, (float)sttA - 90, ll);
										}
									}
									if (limit.EnableLL)
									{
										float ll = (float)(Math.Abs((limit.LL - limit.Min) / (limit.Max - limit.Min)) * deltaA);
										using (Pen pen = new Pen(LLHHColor, scaleWidth))
										{
											canvas.DrawArc(pen, rectGauge2, (float)sttA - 90, ll);
										}
									}

									//目盛線
									if (scaleInterval != ScaleIntervalEnum.None)
									{
										// Each tick runs from the inner edge of the ring (the
										// gauge area inset by a full scale width) to the outer
										// edge of the gauge area. This lets the 3 px ticks cross
										// the band.
										RectangleF rectScaleIn = new RectangleF(rectGauge.Left + scaleWidth, rectGauge.Top + scaleWidth, rectGauge.Width - scaleWidth * 2, rectGauge.Height - scaleWidth * 2);
										double centerX = rectGauge.Left + rectGauge.Width / 2;
										double centerY = rectGauge.Top + rectGauge.Height / 2;
										int si = (int)scaleInterval;

										using (Pen pen = new Pen(scaleColor, 3))
										{
											for (int i = 0; i <= 100; i += si)
											{
												// The tick angle is the start angle plus i percent
												// of the sweep, shifted by -90 for the y-down axes.
												// With start 270 and sweep 180, i = 0 gives 180 (cos
												// -1, the left point) and i = 50 gives 270 (sin -1,
												// straight up).
												double ppA = sttA + i * deltaA / 100 - 90;
												double ppR = Math.PI * ppA / 180.0;
												double px1 = Math.Cos(ppR) * rectScaleIn.Width / 2 + centerX;
												double px2 = Math.Cos(ppR) * rectGauge.Width / 2 + centerX;
												double py1 = Math.Sin(ppR) * rectScaleIn.Height / 2 + centerY;
												double py2 = Math.Sin(ppR) * rectGauge.Height / 2 + centerY;
												canvas.DrawLine(pen, (float)px1, (float)py1, (float)px2, (float)py2);
											}
										}
									}
								}
								// Replaces the outer circular clip with the circle inside the
								// margins so the needle cannot extend past the dial area.
								using (GraphicsPath rgn = new GraphicsPath())
								{
									rgn.AddEllipse(rectGauge);
									Region region = new Region(rgn);
									canvas.Clip = region;
								}
								SetPreviewIndicatorM(canvas, rectGauge, indicatorType, indicatorWidth, indicatorColor);
							}
						}

                        // Clone is needed because the working bitmap is disposed when the using
                        // block ends.
                        return (Image)bitmap.Clone();
					}
				}
			}
		}

		/// <summary>
		/// Draws a fixed preview fill: a bar from the vertical center of rect down to its bottom,
		/// indicatorWidth wide and centered horizontally. Type A is a plain rectangle, type B has a
		/// rounded lower end, and type C has a narrower shaft ending in a full-width round bulb.
		/// </summary>
		private static void SetPreviewIndicatorV(Graphics g, RectangleF rect, IndicatorTypeEnum indicatorType, int indicatorWidth, Color indicatorColor)
		{
			float centerx = rect.Left + rect.Width / 2.0f;
			float centery = rect.Top + rect.Height / 2.0f;
			RectangleF rectMeter = new RectangleF(
				centerx - indicatorWidth / 2,
				centery,
				indicatorWidth,
				rect.Height / 2);
			using (Brush brush = new SolidBrush(indicatorColor))
			{
				if (indicatorType == IndicatorTypeEnum.A)
				{
					g.FillRectangle(brush, rectMeter);
				}
				else if (indicatorType == IndicatorTypeEnum.B)
				{
					using (GraphicsPath rgnBase = new GraphicsPath())
					using (GraphicsPath rgnRect = new GraphicsPath())
					using (GraphicsPath rgnTip = new GraphicsPath())
					{
						// The bar's lower end is rounded by shortening the rectangle by half the
						// width and adding a circle as wide as the bar at the bottom. For a 30 x
						// 100 bar, the rectangle is 85 tall and the circle spans the last 30 px.
						rgnBase.AddRectangle(new RectangleF(rectMeter.X, rectMeter.Y, rectMeter.Width, rectMeter.Height));
						rgnRect.AddRectangle(new RectangleF(rectMeter.X,
							rectMeter.Y,
							rectMeter.Width,
							rectMeter.Height - rectMeter.Width / 2));
						rgnTip.AddEllipse(new RectangleF(rectMeter.X,
							rectMeter.Y + rectMeter.Height - rectMeter.Width,
							rectMeter.Width,
							rectMeter.Width));
						using (Region region = new Region(rgnRect))
						{
							region.Union(rgnTip);
							// Intersecting with the full bar rectangle trims the circle when the
							// bar is shorter than it is wide, so the shape never leaves the bar's
							// box.
							region.Intersect(rgnBase);
							g.FillRegion(brush, region);
						}
					}
				}
				else if (indicatorType == IndicatorTypeEnum.C)
				{
					using (GraphicsPath rgnBase = new GraphicsPath())
					using (GraphicsPath rgnRect = new GraphicsPath())
					using (GraphicsPath rgnTip = new GraphicsPath())
					{
						rgnBase.AddRectangle(new RectangleF(rectMeter.X, rectMeter.Y, rectMeter.Width, rectMeter.Height));
						// Type C offsets the shaft by one sixth and makes it two thirds of the
						// width. Only the bottom circle keeps the full width, which gives a bulb
						// at the lower end.
						rgnRect.AddRectangle(new RectangleF(rectMeter.X + rectMeter.Width / 6,
							rectMeter.Y,
							rectMeter.Width * 2 / 3,
							rectMeter.Height - rectMeter.Width / 2));
						rgnTip.AddEllipse(new RectangleF(rectMeter.X,
							rectMeter.Y + rectMeter.Height - rectMeter.Width,
							rectMeter.Width,
							rectMeter.Width));
						using (Region region = new Region(rgnRect))
						{
							region.Union(rgnTip);
							region.Intersect(rgnBase);
							g.FillRegion(brush, region);
						}
					}
				}
			}
		}

		/// <summary>
		/// The horizontal preview fills from the left edge of rect to its horizontal center,
		/// indicatorWidth tall and centered vertically. Type B rounds the left end with a circle as
		/// tall as the bar.
		/// </summary>
		private static void SetPreviewIndicatorH(Graphics g, RectangleF rect, IndicatorTypeEnum indicatorType, int indicatorWidth, Color indicatorColor)
		{
			float centery = rect.Top + rect.Height / 2.0f;
			RectangleF rectMeter = new RectangleF(
				rect.X,
				centery - indicatorWidth / 2.0f,
				rect.Width / 2,
				indicatorWidth);
			using (Brush brush = new SolidBrush(indicatorColor))
			{
				if (indicatorType == IndicatorTypeEnum.A)
				{
					g.FillRectangle(brush, rectMeter);
				}
				else if (indicatorType == IndicatorTypeEnum.B)
				{
					using (GraphicsPath rgnBase = new GraphicsPath())
					using (GraphicsPath rgnRect = new GraphicsPath())
					using (GraphicsPath rgnTip = new GraphicsPath())
					{
						rgnBase.AddRectangle(new RectangleF(rectMeter.X, rectMeter.Y, rectMeter.Width, rectMeter.Height));
						// The rectangle starts half a bar height to the right, and the circle at
						// the left end supplies the rounded cap. The union is then trimmed to the
						// full bar rectangle.
						rgnRect.AddRectangle(new RectangleF(
							rectMeter.Left + rectMeter.Height / 2,
							rectMeter.Top,
							rectMeter.Width - rectMeter.Height / 2,
							rectMeter.Height));
						rgnTip.AddEllipse(rectMeter.Left,
							rectMeter.Top,
							rectMeter.Height,
							rectMeter.Height);
						using (Region region = new Region(rgnRect))
						{
							region.Union(rgnTip);
							region.Intersect(rgnBase);
							g.FillRegion(brush, region);
						}
					}
				}
				else if (indicatorType == IndicatorTypeEnum.C)
				{
					// Type C draws separate blocks: the step is a fifth of the bar length and each
					// block fills 80% of a step. For a 100 px bar starting at x 0, blocks 16 px
					// wide are drawn at 0, 20, 40, 60 and 80.
					float sw = rectMeter.Width / 5;
					for (float p = rectMeter.Left; p < rectMeter.Width; p += sw)
					{
						g.FillRectangle(brush, p, rectMeter.Top, sw * 0.8f, rectMeter.Height);
					}
				}
			}
		}

		/// <summary>
		/// Draws the meter needle pointing straight up from the center of rect to its top edge. rr
		/// is the smaller side, so rr/8 is a quarter of the radius. Type A is a bar that starts iw
		/// below the center, B is a diamond with its tail below the center, and C is a kite whose
		/// widest point is above the center.
		/// </summary>
		private static void SetPreviewIndicatorM(Graphics g, RectangleF rect, IndicatorTypeEnum indicatorType, int indicatorWidth, Color indicatorColor)
		{
			float centerx = rect.Left + rect.Width / 2.0f;
			float centery = rect.Top + rect.Height / 2.0f;
			float iw = indicatorWidth / 2f;
			float rr = rect.Width > rect.Height ? rect.Height : rect.Width;
			PointF[] paths = null;
			if (indicatorType == IndicatorTypeEnum.A)
			{
				paths = new PointF[] {
						new PointF(centerx + iw, centery+iw),
						new PointF(centerx + iw, rect.Top),
						new PointF(centerx - iw, rect.Top),
						new PointF(centerx - iw, centery+iw),
					};

			}
			else if (indicatorType == IndicatorTypeEnum.B)
			{
				paths = new PointF[] {
						new PointF(centerx, centery + rr / 8),
						new PointF(centerx + iw, centery),
						new PointF(centerx, rect.Top),
						new PointF(centerx - iw, centery),
					};
			}
			else if (indicatorType == IndicatorTypeEnum.C)
			{
				paths = new PointF[] {
						new PointF(centerx, centery),
						new PointF(centerx + iw, centery - rr / 8),
						new PointF(centerx, rect.Top),
						new PointF(centerx - iw, centery - rr / 8),
					};
			}
			else
			{
				// Any other indicator type gets a single-point polygon, which fills no visible
				// area.
				paths = new PointF[] { new PointF(centerx, centery) };
			}
			
			using (Brush brush = new SolidBrush(indicatorColor))
			{
				g.FillPolygon(brush, paths, FillMode.Winding);
			}
		}


		#endregion
		#region Constructer
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public RGPSGaugeV()
			: base()
		{
			// _monitorAddress, _baseImage and _plateImage keep their null defaults here. They must
			// be assigned before the part is drawn or exported, because the drawing and export
			// methods dereference the images.
			_prop = new RGPSGaugeVProperty(this);
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="parent">親オブジェクト</param>
		/// <param name="name">オブジェクト名</param>
		public RGPSGaugeV(RGPBase parent, string name)
			: base(parent, name)
		{
			_prop = new RGPSGaugeVProperty(this);

			// A new part starts with the workspace default address and two RGPImage objects owned
			// by this part.
			_monitorAddress = RGPWorkspace.GetDefaultAddress(false, 0, this);

			_baseImage = new RGPImage(this);

			_plateImage = new RGPImage(this);
		}

		/// <summary>
		/// オブジェクト複製用コンストラクタ
		/// </summary>
		public RGPSGaugeV(RGPBase parent, string name, RGPSGaugeV tmp)
			: base(parent, name, tmp)
		{
			// Copies the gauge's data settings from tmp. The margin and base color are reset, both
			// images start empty, and the plate color keeps its field default instead of being
			// copied. The limit is copied through the Limit copy constructor, and a null source
			// address is replaced by the workspace default.
			_prop = new RGPSGaugeVProperty(this);

			_dataType = tmp._dataType;
			_monitorAddress = tmp._monitorAddress == null ? RGPWorkspace.GetDefaultAddress(false, 0, this) : tmp._monitorAddress;
			_gaugeType = tmp._gaugeType;
			_limit = new Limit(tmp._limit);
			_margin = new Padding(0);
			_baseColor = Color.Transparent;
			_baseImage = new RGPImage(this);
			_scaleInterval = tmp._scaleInterval;
			_scaleLineColor = tmp._scaleLineColor;
			_LHColor = tmp._LHColor;
			_LLHHColor = tmp._LLHHColor;
			_showScale = tmp._showScale;
			_plateImage = new RGPImage(this);
			_indicatorColor = tmp._indicatorColor;
			_startAngle = tmp._startAngle;
			_deltaAngle = tmp._deltaAngle;
			_indicatorType = tmp._indicatorType;
		}
		#endregion

		#region public overrides プロパティ
		/// <summary>
		/// 幅
		/// </summary>
		public override int Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				base.Width = value;
			}
		}

		/// <summary>
		/// 高さ
		/// </summary>
		public override int Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				base.Height = value;
			}
		}

		#endregion

		#region public プロパティ
		public string Prefix
		{
			get
			{
				return "SG";
			}
		}


		public bool AllowDrag
		{
			get
			{
				return true;
			}
		}
		public bool AllowDrop
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Declared with new, so this value only applies when the part is accessed through this
		/// class or a type that exposes this member; a reference of the base type sees the base
		/// member instead.
		/// </summary>
		public new PartsCategoryEnum PartsCategory
		{
			get
			{
				return PartsCategoryEnum.Gauge;
			}
		}

		/// <summary>
		/// アドイン
		/// </summary>
		public override bool IsAddin
		{
			get { return true; }
		}

		/// <summary>
		/// 配置可能数
		/// </summary>
		public override int MaxDeployments
		{
			get { return -1; }	//無制限
		}

		/// <summary>
		/// データタイプ
		/// </summary>
		public DataTypeEnum DataType
		{
			get
			{
				return _dataType;
			}
			set
			{
				// For integer data types, each limit is rounded to a whole number by formatting it
				// with "0" and parsing it back; both steps use the current culture, so the round
				// trip matches. For example, 12.6 becomes 13. The limits are then clamped for the
				// new type before the type itself is stored, and this runs even when the value
				// does not change.
				if (value != DataTypeEnum.Float)
				{
					this._limit.Max = Double.Parse(this._limit.Max.ToString("0"));
					this._limit.Min = Double.Parse(this._limit.Min.ToString("0"));
					this._limit.HH = Double.Parse(this._limit.HH.ToString("0"));
					this._limit.H = Double.Parse(this._limit.H.ToString("0"));
					this._limit.L = Double.Parse(this._limit.L.ToString("0"));
					this._limit.LL = Double.Parse(this._limit.LL.ToString("0"));
				}
				RGPSGaugeV.SetLimit(value, ref this._limit);
				SetProperty(ref _dataType, value);
			}
		}

		/// <summary>
		/// 監視アドレス
		/// </summary>
		public DevAddress MonitorAddress
		{
			get
			{
				return _monitorAddress;
			}
			set
			{
				SetProperty(ref _monitorAddress, value);
			}
		}

		/// <summary>
		/// タイプ
		/// </summary>
		public GaugeTypeEnum GaugeType
		{
			get
			{
				return _gaugeType;
			}
			set
			{
				SetProperty(ref _gaugeType, value);
			}
		}

		/// <summary>
		/// リミット
		/// </summary>
		public Limit Limit
		{
			get
			{
				return _limit;
			}
			set
			{
				SetProperty(ref _limit, value);
			}
		}

		/// <summary>
		/// マージン
		/// </summary>
		public Padding Margin
		{
			get
			{
				return _margin;
			}
			set
			{
				SetProperty(ref _margin, value);
			}
		}

		/// <summary>
		/// 背景色
		/// </summary>
		[XmlIgnore]
		public Color BaseColor
		{
			get
			{
				return _baseColor;
			}
			set
			{
				SetProperty(ref _baseColor, value);
			}
		}
		/// <summary>
		/// 背景色（XML用）
		/// </summary>
		public int BaseColorX
		{
			get
			{
				// Color is marked XmlIgnore, so this int ARGB form is what is serialized. The
				// setter goes through BaseColor so the same SetProperty path is used.
				return BaseColor.ToArgb();
			}
			set
			{
				BaseColor = Color.FromArgb(value);
			}
		}

		/// <summary>
		/// 背景画像
		/// </summary>
		public RGPImage BaseImage
		{
			get
			{
				return _baseImage;
			}
			set
			{
				SetProperty(ref _baseImage, value);
			}
		}

		/// <summary>
		/// 目盛間隔
		/// </summary>
		public ScaleIntervalEnum ScaleInterval
		{
			get
			{
				return _scaleInterval;
			}
			set
			{
				SetProperty(ref _scaleInterval, value);
			}
		}
		/// <summary>
		/// 目盛り幅
		/// </summary>
		public int ScaleWidth
		{
			get
			{
				// Uses the smaller of the stored width and height. A 200 x 80 part gives (int)(80
				// * 0.1) = 8.
				return (int)(((_width < _height) ? _width : _height) * RGPSGaugeV.ScaleRatio);
			}
		}

		/// <summary>
		/// 目盛線色
		/// </summary>
		[XmlIgnore]
		public Color ScaleLineColor
		{
			get
			{
				return _scaleLineColor;
			}
			set
			{
				SetProperty(ref _scaleLineColor, value);
			}
		}
		/// <summary>
		/// 目盛線色（XML用）
		/// </summary>
		public int ScaleLineColorX
		{
			get
			{
				return _scaleLineColor.ToArgb();
			}
			set
			{
				// Unlike the other ...ColorX setters, this one writes the field through
				// SetProperty directly instead of going through ScaleLineColor.
				SetProperty<Color>(ref _scaleLineColor, Color.FromArgb(value));
			}
		}


		/// <summary>
		/// LH色
		/// </summary>
		[XmlIgnore]
		public Color LHColor
		{
			get
			{
				return _LHColor;
			}
			set
			{
				SetProperty(ref _LHColor, value);
			}
		}
		/// <summary>
		/// LH色（XML用）
		/// </summary>
		public int LHColorX
		{
			get
			{
				return LHColor.ToArgb();
			}
			set
			{
				LHColor = Color.FromArgb(value);
			}
		}

		/// <summary>
		/// LLHH色
		/// </summary>
		[XmlIgnore]
		public Color LLHHColor
		{
			get
			{
				return _LLHHColor;
			}
			set
			{
				SetProperty(ref _LLHHColor, value);
			}
		}
		/// <summary>
		/// LLHH色（XML用）
		/// </summary>
		public int LLHHColorX
		{
			get
			{
				return LLHHColor.ToArgb();
			}
			set
			{
				LLHHColor = Color.FromArgb(value);
			}
		}

		/// <summary>
		/// 目盛表示
		/// </summary>
		public bool ShowScale
		{
			get
			{
				return _showScale;
			}
			set
			{
				SetProperty(ref _showScale, value);
				// The margin is reset to zero directly on the field, after SetProperty runs and
				// without going through the Margin setter.
				_margin = new Padding(0);
			}
		}

		/// <summary>
		/// 裏板色
		/// </summary>
		[XmlIgnore]
		public Color PlateColor
		{
			get
			{
				return _plateColor;
			}
			set
			{
				SetProperty(ref _plateColor, value);
			}
		}
		/// <summary>
		/// 裏板色（XML用）
		/// </summary>
		public int PlateColorX
		{
			get
			{
				return PlateColor.ToArgb();
			}
			set
			{
				PlateColor = Color.FromArgb(value);
			}
		}

		/// <summary>
		/// 裏板画像
		/// </summary>
		public RGPImage PlateImage
		{
			get
			{
				return _plateImage;
			}
			set
			{
				SetProperty(ref _plateImage, value);
			}
		}


		/// <summary>
		/// インジケータ色
		/// </summary>
		[XmlIgnore]
		public Color IndicatorColor
		{
			get
			{
				return _indicatorColor;
			}
			set
			{
				SetProperty(ref _indicatorColor, value);
			}
		}
		/// <summary>
		/// インジケータ色（XML用）
		/// </summary>
		public int IndicatorColorX
		{
			get
			{
				return IndicatorColor.ToArgb();
			}
			set
			{
				IndicatorColor = Color.FromArgb(value);
			}
		}

		/// <summary>
		/// 開始角度
		/// </summary>
		public double StartAngle
		{
			get
			{
				return _startAngle;
			}
			set
			{
				SetProperty(ref _startAngle, value);
			}
		}
		/// <summary>
		/// 終了角度
		/// </summary>
		public double StopAngle
		{
			get
			{
				// StopAngle is derived and has no setter: it is the start plus the sweep, reduced
				// once by 360 when over 360. For example, 270 + 180 = 450 gives 90. A sum of
				// exactly 360 stays 360.
				double d = _startAngle + _deltaAngle;
				if (d > 360)
				{
					d -= 360;
				}
				return d;
			}
		}

		/// <summary>
		/// 幅角度
		/// </summary>
		public double DeltaAngle
		{
			get
			{
				return _deltaAngle;
			}
			set
			{
				SetProperty(ref _deltaAngle, value);
			}
		}

		/// <summary>
		/// 針表示タイプ
		/// </summary>
		public IndicatorTypeEnum IndicatorType
		{
			get
			{
				return _indicatorType;
			}
			set
			{
				SetProperty(ref _indicatorType, value);
			}
		}

		/// <summary>
		/// インジケータ幅
		/// </summary>
		public int IndicatorWidth
		{
			get
			{
				// Bar gauges use the full cross size: the width for vertical, the height for
				// horizontal. When the scale is shown, two scale widths are taken off if that
				// leaves a positive value; for a 60 x 200 vertical bar, 60 - 2*6 = 48. Meters use
				// 3% of the smaller side capped at 10 for type A, or 5% capped at 20 for the other
				// types. A 300 px meter gives 9 or 15; the result is truncated to int.
				double iw = 0;
				if (_gaugeType == GaugeTypeEnum.Vertical)
				{
					iw = _width;
					if (_showScale)
					{
						double wScale = iw - (ScaleWidth * 2);
						if (wScale > 0)
						{
							iw = wScale;
						}
					}
				}
				else if (_gaugeType == GaugeTypeEnum.Horizontal)
				{
					iw = _height;
					if (_showScale)
					{
						double hScale = iw - (ScaleWidth * 2);
						if (hScale > 0)
						{
							iw = hScale;
						}
					}
				}
				else if (_gaugeType == GaugeTypeEnum.Meter)
				{
					double min = _width < _height ? _width : _height;
					if (_indicatorType == IndicatorTypeEnum.A)
					{
						iw = min * 0.03;
						if (iw > 10)
						{
							iw = 10;
						}
					}
					else
					{
						iw = min * 0.05;
						if (iw > 20)
						{
							iw = 20;
						}
					}
				}

				return (int)iw;
			}
		}

		#endregion

		#region public メソッド
		/// <summary>
		/// アイコンの取得
		/// </summary>
		/// <returns>アイコンデータ</returns>
		public Image GetIcon()
		{
			return Resources.icon;
		}

		/// <summary>
		/// オブジェクト名の取得
		/// </summary>
		/// <returns>名前</returns>
		public string GetName()
		{
			return Resources.TXT_NAME;
		}

		/// <summary>
		/// HTML生成文字列の作成
		/// </summary>
		/// <returns>HTML文字列</returns>
		public string GetHtmlString()
		{
			// When the scale is hidden, its svg is still emitted but styled hidden. The three
			// rectangles are in part pixels. Each nested svg uses a 0..100 viewBox with
			// preserveAspectRatio none, so everything inside them is in percent of its box.
			String visible = this.ShowScale ? "" : "style=\"visibility: hidden;\"";
			RectangleF rectDrawBase = RectangleF.Empty;
			RectangleF rectDrawScale = RectangleF.Empty;
			RectangleF rectDrawGauge = RectangleF.Empty;
			double rd = 0.0;
			rectDrawBase = new RectangleF(0,0,Width, Height);
			if (GaugeType == GaugeTypeEnum.Vertical)
			{
				rectDrawScale = new RectangleF(Margin.Left, Margin.Top, ScaleWidth, Height - Margin.Vertical);
				rectDrawGauge = new RectangleF(Margin.Left, Margin.Top, Width - Margin.Horizontal, Height - Margin.Vertical);
			}
			else if (GaugeType == GaugeTypeEnum.Horizontal)
			{
				rectDrawScale = new RectangleF(Margin.Left, Height - (Margin.Bottom + ScaleWidth), Width - Margin.Horizontal, ScaleWidth);
				rectDrawGauge = new RectangleF(Margin.Left, Margin.Top, Width - Margin.Horizontal, Height - Margin.Vertical);
			}
			else if (GaugeType == GaugeTypeEnum.Meter)
			{
				rectDrawScale = new RectangleF(Margin.Left, Margin.Top, Width - Margin.Horizontal, Height - Margin.Vertical);
				rectDrawGauge = new RectangleF(Margin.Left, Margin.Top, Width - Margin.Horizontal, Height - Margin.Vertical);

				float min = rectDrawScale.Height > rectDrawScale.Width ? rectDrawScale.Width : rectDrawScale.Height;
				// rd is the ring thickness in the 0..100 viewBox, in which the radius is 50. For a
				// 200 x 200 meter with no margin, ScaleWidth is 20, so rd = 50 * 20 / 100 = 10 and
				// the ring spans radius 40 to 50.
				rd = 50.0 * ScaleWidth / (min / 2);
			}

			// Band sizes are percentages of the range. hh covers Max to HH, and h covers Max to H
			// minus hh, so h is only the part between H and HH. For Max 100, Min 0, HH 90 and H
			// 80, both are 10. The low side works the same way from Min.
			double range = Limit.Max - Limit.Min;
			double hh = 0;
			double h = 0;
			double l = 0;
			double ll = 0;

			if (Limit.EnableHH)
			{
				hh = 100.0 * (Limit.Max - Limit.HH) / range;
			}
			if (Limit.EnableH)
			{
				h = 100.0 * ((Limit.Max - Limit.H) / range) - hh;
			}
			if (Limit.EnableLL)
			{
				ll = 100.0 * (Limit.LL - Limit.Min) / range;
			}
			if (Limit.EnableL)
			{
				l = 100.0 * ((Limit.L - Limit.Min) / range) - ll;
			}

			RectangleF rect_hh = RectangleF.Empty;
			RectangleF rect_h = RectangleF.Empty;
			RectangleF rect_ll = RectangleF.Empty;
			RectangleF rect_l = RectangleF.Empty;

			// Vertical stacks hh from the top with h below it, and ll from the bottom with l above
			// it. Horizontal puts the low bands from the left and the high bands from the right.
			// Bands that stay Empty are written with zero size.
			if (GaugeType == GaugeTypeEnum.Vertical)
			{
				rect_hh = new RectangleF(0, 0, 100, (float)hh);
				rect_h = new RectangleF(0, (float)hh, 100, (float)h);
				rect_ll = new RectangleF(0, (float)(100 - ll), 100, (float)ll);
				rect_l = new RectangleF(0, (float)(100 - (ll + l)), 100, (float)l);
			}
			else if (GaugeType == GaugeTypeEnum.Horizontal)
			{
				rect_ll = new RectangleF(0, 0, (float)ll, 100);
				rect_l = new RectangleF((float)ll, 0, (float)l, 100);
				rect_hh = new RectangleF((float)(100 - hh), 0, (float)hh, 100);
				rect_h = new RectangleF((float)(100 - (hh + h)), 0, (float)h, 100);
			}

			// Tick positions in percent, from 0 in steps of the interval up to 100. The list is
			// empty for None, so no tick lines are written.
			List<double> scales = new List<double>();
			if (ScaleInterval != ScaleIntervalEnum.None)
			{
				int si = (int)ScaleInterval;
				for (int i = 0; i <= 100; i += si)
				{
					scales.Add(i);
				}
			}

			// 全体
			StringBuilder sb = new StringBuilder();
			sb.AppendLine();
			// The class and id attributes are what the selector from GetCssString matches. The
			// BF_RGP and AF_RGP divs enclose the SVG.
			sb.AppendLine("\t\t\t" + string.Format("<div class=\"{0}\" id=\"id{1}\" name=\"{2}\" >", GetType().Name, this.UID, this.Name));
			sb.AppendLine("\t\t\t\t<div class=\"BF_RGP\" ></div>");
			sb.AppendLine("\t\t\t\t");
			// The outer svg uses the part's pixel size as its viewBox and stretches to fill the
			// container.
			sb.AppendLine("\t\t\t\t" + string.Format("<svg x=\"0\" y=\"0\" width=\"100%\" height=\"100%\" viewBox=\"0 0 {0} {1}\" preserveAspectRatio=\"none\" xml:space=\"preserve\" >", Width, Height));

			sb.AppendLine("\t\t\t\t\t" + string.Format("<svg id=\"base\" x=\"0\" y=\"0\" width=\"{0}\" height=\"{1}\" viewBox=\"0 0 100 100\" preserveAspectRatio=\"none\" xml:space=\"preserve\" >",
					rectDrawBase.Width,
					rectDrawBase.Height));
			// The meter defines the circular mask mm here, and the scale and gauge groups also
			// refer to it. Bar gauges draw the base color and image unmasked.
			if (GaugeType != GaugeTypeEnum.Meter)
			{
				sb.AppendLine("\t\t\t\t\t\t" + string.Format("<rect id=\"basebk\" x=\"0\" y=\"0\" width=\"100\" height=\"100\" fill=\"{0}\" />", AddinnPartsCommon.RGBAString(BaseColor)));
				sb.AppendLine("\t\t\t\t\t\t" + string.Format("<image id=\"baseimg\" x=\"0\" y=\"0\" width=\"100\" height=\"100\" xlink:href=\"{0}\" preserveAspectRatio=\"none\" />", GetPicturePath(BaseImage)));
			}
			else
			{
				sb.AppendLine("\t\t\t\t\t\t<defs>");
				sb.AppendLine("\t\t\t\t\t\t\t<mask id=\"mm\">");
				sb.AppendLine("\t\t\t\t\t\t\t\t<circle cx=\"50\" cy=\"50\" r=\"50\" fill=\"rgba(255, 255, 255, 1.0)\" />");
				sb.AppendLine("\t\t\t\t\t\t\t</mask>");
				sb.AppendLine("\t\t\t\t\t\t</defs>");
				sb.AppendLine("\t\t\t\t\t\t" + string.Format("<rect id=\"basebk\" x=\"0\" y=\"0\" width=\"100\" height=\"100\" fill=\"{0}\" mask=\"url(#mm)\" />", AddinnPartsCommon.RGBAString(BaseColor)));
				sb.AppendLine("\t\t\t\t\t\t" + string.Format("<image id=\"baseimg\" x=\"0\" y=\"0\" width=\"100\" height=\"100\" xlink:href=\"{0}\" preserveAspectRatio=\"none\" mask=\"url(#mm)\" />", GetPicturePath(BaseImage)));
			}
			sb.AppendLine("\t\t\t\t\t</svg>");


			sb.AppendLine("\t\t\t\t\t" + string.Format("<svg id=\"scale\" x=\"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\" viewBox=\"0 0 100 100\" preserveAspectRatio=\"none\" xml:space=\"preserve\" {4}>",
					rectDrawScale.X,
					rectDrawScale.Y,
					rectDrawScale.Width,
					rectDrawScale.Height,
					visible
				));
			if (GaugeType != GaugeTypeEnum.Meter)
			{
				// A fully transparent background rect fills the scale box. The bands follow in the
				// order hh, h, l, ll.
				sb.AppendLine("\t\t\t\t\t\t" + string.Format("<rect id=\"scalebg\" x=\"0\" y=\"0\" width=\"100\" height=\"100\"  fill=\"{0}\" />", AddinnPartsCommon.RGBAString(Color.FromArgb(0, 255, 255, 255))));
				sb.AppendLine("\t\t\t\t\t\t" + string.Format("<rect id=\"hh\" x=\"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\"  fill=\"{4}\" />", rect_hh.X, rect_hh.Y, rect_hh.Width, rect_hh.Height, AddinnPartsCommon.RGBAString(LLHHColor)));
				sb.AppendLine("\t\t\t\t\t\t" + string.Format("<rect id=\"h\"  x=\"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\"  fill=\"{4}\" />", rect_h.X, rect_h.Y, rect_h.Width, rect_h.Height, AddinnPartsCommon.RGBAString(LHColor)));
				sb.AppendLine("\t\t\t\t\t\t" + string.Format("<rect id=\"l\"  x=\"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\"  fill=\"{4}\" />", rect_l.X, rect_l.Y, rect_l.Width, rect_l.Height, AddinnPartsCommon.RGBAString(LHColor)));
				sb.AppendLine("\t\t\t\t\t\t" + string.Format("<rect id=\"ll\" x=\"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\"  fill=\"{4}\" />", rect_ll.X, rect_ll.Y, rect_ll.Width, rect_ll.Height, AddinnPartsCommon.RGBAString(LLHHColor)));

				// The first and last ticks are drawn 1 unit wide and inner ticks 0.5. Each spans
				// 10 to 90 across the strip, horizontal for vertical bars and vertical for
				// horizontal bars.
				for (int i = 0; i < scales.Count; i++)
				{
					double p = scales[i];
					double w = 0.5;
					if (i == 0 || i == scales.Count - 1)
					{
						w = 1;
					}
					if (GaugeType == GaugeTypeEnum.Vertical)
					{
						sb.AppendLine("\t\t\t\t\t\t\t" + string.Format("<line x1=\"{0}\" x2=\"{1}\" y1=\"{2}\" y2=\"{3}\" stroke=\"{4}\" stroke-width=\"{5}\"  fill=\"none\" />", 10, 90, p, p, AddinnPartsCommon.RGBAString(Color.FromArgb(ScaleLineColor.ToArgb())), w));
					}
					else if (GaugeType == GaugeTypeEnum.Horizontal)
					{
						sb.AppendLine("\t\t\t\t\t\t\t" + string.Format("<line x1=\"{0}\" x2=\"{1}\" y1=\"{2}\" y2=\"{3}\" stroke=\"{4}\" stroke-width=\"{5}\"  fill=\"none\" />", p, p, 10, 90, AddinnPartsCommon.RGBAString(Color.FromArgb(ScaleLineColor.ToArgb())), w));
					}
				}
			}
			else  //メーター
			{
				sb.AppendLine("\t\t\t\t\t\t" + string.Format("<rect id=\"scalebg\" x=\"0\" y=\"0\" width=\"100\" height=\"100\"  fill=\"{0}\" mask=\"url(#mm)\" />", AddinnPartsCommon.RGBAString(Color.FromArgb(0, 255, 255, 255))));

				double ndl_stt = 0;
				double ndl_stp = 0;
				double ndl_rad = 0;

				// The outer ring radius is 50, half the viewBox. The inner radius is 50 minus the
				// ring thickness rd.
				double cr = 50;	//目盛円半径（％）
				double cr2 = cr - rd;	//目盛内径（％）

				// alDeg is shared between the high pair and the low pair. It is reset before the
				// low pair and reassigned only if LL is enabled.
				double alDeg = 0;
				// Each band path is built at the top of a circle centered by translate(50, 50): it
				// arcs clockwise by the band angle, steps in to the inner radius, arcs back and
				// closes. It is then rotated into place. For HH, the rotation makes it end at the
				// stop angle. With start 270, sweep 180 and hh 10%, the band is 18 degrees and the
				// rotation is 90 - 18 = 72.
				if (this.Limit.EnableHH)
				{
					alDeg = GetAlarmDeg(ref ndl_stt, ref ndl_stp, ref ndl_rad, hh);
					sb.AppendLine("\t\t\t\t\t\t" + string.Format(
						"<path id=\"hh\" \r\n" +
                        "                        d=\"M 0 -{0} \r\n" +
                        "                            A {1} {2} 0 0 1 {3} {4} \r\n" +
                        "                            L {5} {6} \r\n" +
                        "                            A {7} {8} 0 0 0 0 {9}\r\n" +
                        "                            L 0 -{10}\r\n" +
                        "                            Z\" \r\n" +
                        "                            transform=\"translate(50, 50) rotate({11})\" fill=\"{12}\" />",
						cr, cr, cr, cr * Math.Sin(ndl_rad), -cr * Math.Cos(ndl_rad), cr2 * Math.Sin(ndl_rad), -cr2 * Math.Cos(ndl_rad), cr2, cr2, -cr2, cr, ndl_stt, AddinnPartsCommon.RGBAString(LLHHColor)));
				}
				if (this.Limit.EnableH)
				{
					// Rotating by the H start minus the HH span puts H directly before HH. In the
					// example, 72 - 18 = 54, so H covers 54 to 72. With HH disabled, alDeg is 0
					// and H ends at the stop angle. The span returned by this call is not needed.
					GetAlarmDeg(ref ndl_stt, ref ndl_stp, ref ndl_rad, h);
					sb.AppendLine("\t\t\t\t\t\t" + string.Format(
						"<path id=\"h\" \r\n" +
                        "                        d=\"M 0 -{0} \r\n" +
                        "                            A {1} {2} 0 0 1 {3} {4} \r\n" +
                        "                            L {5} {6} \r\n" +
                        "                            A {7} {8} 0 0 0 0 {9}\r\n" +
                        "                            L 0 -{10}\r\n" +
                        "                            Z\" \r\n" +
                        "                            transform=\"translate(50, 50) rotate({11})\" fill=\"{12}\" />",
						cr, cr, cr, cr * Math.Sin(ndl_rad), -cr * Math.Cos(ndl_rad), cr2 * Math.Sin(ndl_rad), -cr2 * Math.Cos(ndl_rad), cr2, cr2, -cr2, cr, ndl_stt - alDeg, AddinnPartsCommon.RGBAString(LHColor)));
				}
				alDeg = 0;
				if (this.Limit.EnableLL)
				{
					// Low bands are mirrored: the arc runs counterclockwise from the top, and the
					// rotation -ndl_stp equals start plus span. The band therefore covers start to
					// start plus span. With start 270 and ll 10%, that is 270 to 288.
					alDeg = GetAlarmDeg(ref ndl_stt, ref ndl_stp, ref ndl_rad, ll);
					sb.AppendLine("\t\t\t\t\t\t" + string.Format(
						"<path id=\"ll\" \r\n" +
                        "                        d=\"M 0 -{0} \r\n" +
                        "                            A {1} {2} 0 0 0 {3} {4} \r\n" +
                        "                            L {5} {6} \r\n" +
                        "                            A {7} {8} 0 0 1 0 {9}\r\n" +
                        "                            L 0 -{10}\r\n" +
                        "                            Z\" \r\n" +
                        "                            transform=\"translate(50, 50) rotate({11})\" fill=\"{12}\" />",
						cr, cr, cr, -cr * Math.Sin(ndl_rad), -cr * Math.Cos(ndl_rad), -cr2 * Math.Sin(ndl_rad), -cr2 * Math.Cos(ndl_rad), cr2, cr2, -cr2, cr, -ndl_stp, AddinnPartsCommon.RGBAString(LLHHColor)));
				}
				if (this.Limit.EnableL)
				{
					// L is rotated by its own end plus the LL span so it begins where LL ends.
					// With 10% each, -(-288 - 18) = 306 gives a band from 288 to 306.
					GetAlarmDeg(ref ndl_stt, ref ndl_stp, ref ndl_rad, l);
					sb.AppendLine("\t\t\t\t\t\t" + string.Format(
						"<path id=\"l\" \r\n" +
                        "                        d=\"M 0 -{0} \r\n" +
                        "                            A {1} {2} 0 0 0 {3} {4} \r\n" +
                        "                            L {5} {6} \r\n" +
                        "                            A {7} {8} 0 0 1 0 {9}\r\n" +
                        "                            L 0 -{10}\r\n" +
                        "                            Z\" \r\n" +
                        "                            transform=\"translate(50, 50) rotate({11})\" fill=\"{12}\" />",
						cr, cr, cr, -cr * Math.Sin(ndl_rad), -cr * Math.Cos(ndl_rad), -cr2 * Math.Sin(ndl_rad), -cr2 * Math.Cos(ndl_rad), cr2, cr2, -cr2, cr, -(ndl_stp - alDeg), AddinnPartsCommon.RGBAString(LHColor)));
				}

				//目盛線
				double sd = DeltaAngle / 100;
				// Each tick is placed at start plus p percent of DeltaAngle, reduced below 360,
				// and runs from radius 50 in to 50 - rd across the ring. With start 270 and sweep
				// 180, p = 50 gives 360, which becomes 0 (straight up).
				foreach (double p in scales)
				{
					double dg = p * sd + StartAngle;
					if (dg >= 360)
					{
						dg -= 360;
					}
					sb.AppendLine("\t\t\t\t\t\t" + string.Format("<line x1=\"0\" y1=\"-50\" x2=\"0\" y2=\"{0}\" stroke=\"{1}\" transform=\"translate(50, 50) rotate({2})\" />",
						-50.0 + rd,
						AddinnPartsCommon.RGBAString(Color.FromArgb(ScaleLineColor.ToArgb())),
						dg));

				}
			}
			sb.AppendLine("\t\t\t\t\t</svg>");

			sb.AppendLine("\t\t\t\t\t" + string.Format("<svg id=\"gauge\" x=\"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\" viewBox=\"0 0 100 100\" preserveAspectRatio=\"none\" xml:space=\"preserve\" >",
					rectDrawGauge.X,
					rectDrawGauge.Y,
					rectDrawGauge.Width,
					rectDrawGauge.Height
				));
			//色付領域(マスクなし)
			if (GaugeType != GaugeTypeEnum.Meter)
			{
				// Bar gauges use a mask with this part's UID in its id, so parts on the same page
				// do not share it. The indicator-colored rect shows only where GetMask's shape is
				// white, and it is drawn over the plate color and plate image.
				sb.AppendLine("\t\t\t\t\t\t<defs>");
				sb.AppendLine(string.Format("\t\t\t\t\t\t\t<mask id=\"mask{0}\">", this.UID));
				sb.AppendLine("\t\t\t\t\t\t\t\t" + GetMask(rectDrawGauge.Size, false));
				sb.AppendLine("\t\t\t\t\t\t\t</mask>");
				sb.AppendLine("\t\t\t\t\t\t</defs>");
				sb.AppendLine("\t\t\t\t\t\t" + string.Format("<rect id=\"gaugebg\" x=\"0\" y=\"0\" width=\"100\" height=\"100\" fill=\"{0}\" />", AddinnPartsCommon.RGBAString(Color.FromArgb(PlateColor.ToArgb()))));
				sb.AppendLine("\t\t\t\t\t\t" + string.Format("<image id=\"platebg\" x=\"0\" y=\"0\" width=\"100\" height=\"100\"  xlink:href=\"{0}\" preserveAspectRatio=\"none\"  />", GetPicturePath(PlateImage)));   //画像
				sb.AppendLine("\t\t\t\t\t\t" + string.Format("<rect id=\"gi\" x=\"0\" y=\"0\" width=\"100\" height=\"100\"  fill=\"{0}\" mask=\"url(#mask{1})\" />", AddinnPartsCommon.RGBAString(Color.FromArgb(IndicatorColor.ToArgb())), this.UID));  //インジケータ
			}
			else
			{
				// For a meter, the plate and the needle are grouped under the circular mask. The
				// needle path from GetMask is written with rotate(0) about the center.
				sb.AppendLine("\t\t\t\t\t\t<defs>");
				sb.AppendLine("\t\t\t\t\t\t\t<mask id=\"mm\">");
				sb.AppendLine("\t\t\t\t\t\t\t\t<circle cx=\"50\" cy=\"50\" r=\"50\" fill=\"rgba(255, 255, 255, 1.0)\" />");
				sb.AppendLine("\t\t\t\t\t\t\t</mask>");
				sb.AppendLine("\t\t\t\t\t\t</defs>");

				sb.AppendLine("\t\t\t\t\t\t<g mask=\"url(#mm)\">");
				sb.AppendLine("\t\t\t\t\t\t\t" + string.Format("<rect id=\"gaugebg\" x=\"0\" y=\"0\" width=\"100\" height=\"100\" fill=\"{0}\" />", AddinnPartsCommon.RGBAString(Color.FromArgb(PlateColor.ToArgb()))));
				sb.AppendLine("\t\t\t\t\t\t\t" + string.Format("<image id=\"platebg\" x=\"0\" y=\"0\" width=\"100\" height=\"100\"  xlink:href=\"{0}\" preserveAspectRatio=\"none\"  />", GetPicturePath(PlateImage)));   //画像
				sb.AppendLine("\t\t\t\t\t\t" + GetMask(rectDrawGauge.Size, true));  //インジケータ
				sb.AppendLine("\t\t\t\t\t\t</g>");
			}
			sb.AppendLine("\t\t\t\t\t</svg>");

			sb.AppendLine("\t\t\t\t</svg>");
			sb.AppendLine("\t\t\t\t<div class=\"AF_RGP\" ></div>");
			sb.AppendLine("\t\t\t</div>");
			return sb.ToString();
		}


		/// <summary>
		/// CSSの作成
		/// </summary>
		/// <returns>CSS文字列</returns>
		public string GetCssString()
		{
			// The selector joins the runtime class name and "id" plus UID, matching the outer div
			// from GetHtmlString. The rule body is empty.
			StringBuilder sb = new StringBuilder();
			sb.AppendLine();
			sb.AppendLine(string.Format(".{0}#id{1}", GetType().Name, this.UID) + "{");
			sb.AppendLine("}");
			return sb.ToString();
		}

		/// <summary>
		/// 初期化処理
		/// </summary>
		public void InitLoad()
		{
		}

		/// <summary>
		/// JavaScriptの作成
		/// </summary>
		/// <returns>JavaScript文字列</returns>
		public string GetJSString()
		{
			// Emits one constructor call that is pushed onto page.children. Enum values are
			// written as their names in quotes, booleans are lowercased to JavaScript literals,
			// and numbers are written with string.Format. The last property has no trailing comma.
			StringBuilder sb = new StringBuilder();
			sb.AppendLine();
			sb.AppendLine("page.children.push(new RGPSGaugeV(");
			sb.AppendLine("\t" + string.Format("'{0}',", this.UID));
			sb.AppendLine("\t{");
			sb.AppendLine("\t\t" + string.Format("dataType: '{0}',", this.DataType));
			sb.AppendLine("\t\t" + string.Format("readIndex: {0},", RGPTools.ReadIndexString(this.MonitorAddress)));
			sb.AppendLine("\t\t" + string.Format("gaugeType: '{0}',", this.GaugeType));
			sb.AppendLine("\t\t" + string.Format("enableHH: {0},", this.Limit.EnableHH.ToString().ToLower()));
			sb.AppendLine("\t\t" + string.Format("enableH: {0},", this.Limit.EnableH.ToString().ToLower()));
			sb.AppendLine("\t\t" + string.Format("enableL: {0},", this.Limit.EnableL.ToString().ToLower()));
			sb.AppendLine("\t\t" + string.Format("enableLL: {0},", this.Limit.EnableLL.ToString().ToLower()));
			sb.AppendLine("\t\t" + string.Format("max: {0},", this.Limit.Max));
			sb.AppendLine("\t\t" + string.Format("min: {0},", this.Limit.Min));
			sb.AppendLine("\t\t" + string.Format("h: {0},", this.Limit.H));
			sb.AppendLine("\t\t" + string.Format("hh: {0},", this.Limit.HH));
			sb.AppendLine("\t\t" + string.Format("l: {0},", this.Limit.L));
			sb.AppendLine("\t\t" + string.Format("ll: {0},", this.Limit.LL));
			sb.AppendLine("\t\t" + string.Format("indicatorColor: '{0}',", RGPTools.GetRgbString(this.IndicatorColor)));
			sb.AppendLine("\t\t" + string.Format("colorLH: '{0}',", RGPTools.GetRgbString(this.LHColor)));
			sb.AppendLine("\t\t" + string.Format("colorLLHH: '{0}',", RGPTools.GetRgbString(this.LLHHColor)));
			sb.AppendLine("\t\t" + string.Format("startA: {0},", this.StartAngle));
			sb.AppendLine("\t\t" + string.Format("stopA: {0},", this.StopAngle));
			sb.AppendLine("\t\t" + string.Format("deltaA: {0},", this.DeltaAngle));
			sb.AppendLine("\t\t" + string.Format("baseImageNo: {0},", this.BaseImage.Number));
			sb.AppendLine("\t\t" + string.Format("plateImageNo: {0}", this.PlateImage.Number));
			sb.AppendLine("\t\t");
			sb.AppendLine("\t\t");
			sb.AppendLine("\t}");
			sb.AppendLine("));");
			return sb.ToString();
		}

		/// <summary>
		/// リソースマネージャの取得
		/// </summary>
		/// <returns>リソースマネージャ</returns>
		public ResourceManager GetResMgr()
		{
			return Resources.ResourceManager;
		}

		/// <summary>
		/// マスク画像の図形の取得
		/// </summary>
		/// <param name="sizeGauge">ゲージ全体の大きさ</param>
		/// <returns>マスク図形を示すパスデータ</returns>
		private string GetMask(SizeF sizeGauge, bool isNeddle)
		{
			// Returns SVG elements in the 0..100 units of the gauge svg. Bar masks are used only
			// when isNeddle is false and the meter needle only when it is true. Any other
			// combination returns an empty string.
			StringBuilder sb = new StringBuilder();
			if ((_gaugeType == GaugeTypeEnum.Vertical) && !isNeddle)
			{

				if (IndicatorType == IndicatorTypeEnum.A)
				{
					// Type A is a full-height bar centered across the width. For a 60 px gauge
					// with IndicatorWidth 48, it starts at 100 * 6 / 60 = 10 and is 80 units wide.
					sb.Append("<path d=\"");

					//p移動
					sb.Append(string.Format("M {0} {1} ", 100f * ((sizeGauge.Width - IndicatorWidth) / 2f) / sizeGauge.Width, 0));

					//h移動
					sb.Append(string.Format("h {0} ", 100 * IndicatorWidth / sizeGauge.Width));

					//v移動
					sb.Append(string.Format("v {0} ", 100));

					//h移動（反転）
					sb.Append(string.Format("h {0} ", -100 * IndicatorWidth / sizeGauge.Width));

					//v移動（反転）
					sb.Append(string.Format("v {0} ", -100));

					//p終了
					sb.Append("Z");

					sb.Append("\" ");
					sb.Append("fill=\"rgba(255, 255, 255, 1.0)\" ");
					sb.Append("/>");
				}
				else if (IndicatorType == IndicatorTypeEnum.B)
				{
					// IndicatorWidth / 2 is integer division. The radii differ in percent units so
					// that, after the non-uniform viewBox stretch, the end caps become circles.
					// For a 60 x 200 gauge and width 48, xr = 40 and yr = 12, the bar runs from 12
					// to 88 and round caps sit at both ends.
					float xr = 100 * (IndicatorWidth / 2) / sizeGauge.Width;
					float yr = 100 * (IndicatorWidth / 2) / sizeGauge.Height;

					sb.Append("<path d=\"");
					//p移動
					sb.Append(string.Format("M {0} {1} ", 100f * ((sizeGauge.Width - IndicatorWidth) / 2f) / sizeGauge.Width, yr));

					//h移動
					sb.Append(string.Format("h {0} ", 100 * IndicatorWidth / sizeGauge.Width));

					//v移動
					sb.Append(string.Format("v {0} ", 100 - 2 * yr));

					//h移動（反転）
					sb.Append(string.Format("h {0} ", -100 * IndicatorWidth / sizeGauge.Width));

					//v移動（反転）
					sb.Append(string.Format("v {0} ", -(100 - 2 * yr)));

					//p終了
					sb.Append("Z");
					sb.Append("\" ");
					sb.Append("fill=\"rgba(255, 255, 255, 1.0)\" ");
					sb.Append("/>");

					//楕円
					sb.Append(string.Format("<ellipse cx=\"{0}\" cy=\"{1}\" rx= \"{2}\" ry= \"{3}\" ", 50, yr, xr, yr));
					sb.Append("fill=\"rgba(255, 255, 255, 1.0)\" ");
					sb.Append("/>");

					sb.Append(string.Format("<ellipse cx=\"{0}\" cy=\"{1}\" rx= \"{2}\" ry= \"{3}\" ", 50, 100 - yr, xr, yr));
					sb.Append("fill=\"rgba(255, 255, 255, 1.0)\" ");
					sb.Append("/>");
				}
				else if (IndicatorType == IndicatorTypeEnum.C)
				{
					float xr = 100 * (IndicatorWidth / 2) / sizeGauge.Width;
					float yr = 100 * (IndicatorWidth / 2) / sizeGauge.Height;
					// Type C narrows the shaft to 0.67 of the indicator width and runs it down to
					// the center of a single ellipse at the bottom, which gives a bulb at the low
					// end.
					float se = 0.67f;
					sb.Append("<path d=\"");
					//p移動
					sb.Append(string.Format("M {0} {1} ", 100f * ((sizeGauge.Width - se * IndicatorWidth) / 2f) / sizeGauge.Width, 0));

					//h移動
					sb.Append(string.Format("h {0} ", 100 * se * IndicatorWidth / sizeGauge.Width));

					//v移動
					sb.Append(string.Format("v {0} ", 100 - yr));

					//h移動（反転）
					sb.Append(string.Format("h {0} ", -100 * se * IndicatorWidth / sizeGauge.Width));

					//v移動（反転）
					sb.Append(string.Format("v {0} ", -(100 - yr)));

					//p終了
					sb.Append("Z");
					sb.Append("\" ");
					sb.Append("fill=\"rgba(255, 255, 255, 1.0)\" ");
					sb.Append("/>");

					//楕円
					sb.Append(string.Format("<ellipse cx=\"{0}\" cy=\"{1}\" rx= \"{2}\" ry= \"{3}\" ", 50, 100 - yr, xr, yr));
					sb.Append("fill=\"rgba(255, 255, 255, 1.0)\" ");
					sb.Append("/>");

				}
			}
			else if ((_gaugeType == GaugeTypeEnum.Horizontal) && !isNeddle)
			{
				if (IndicatorType == IndicatorTypeEnum.A)
				{
					sb.Append("<path d=\"");

					//p移動
					sb.Append(string.Format("M {0} {1} ", 0, 100f * ((sizeGauge.Height - IndicatorWidth) / 2f) / sizeGauge.Height));

					//h移動
					sb.Append(string.Format("h {0} ", 100));

					//v移動
					sb.Append(string.Format("v {0} ", 100 * IndicatorWidth / sizeGauge.Height));

					//h移動（反転）
					sb.Append(string.Format("h {0} ", -100));

					//v移動（反転）
					sb.Append(string.Format("v {0} ", -100 * IndicatorWidth / sizeGauge.Height));

					//p終了
					sb.Append("Z");

					sb.Append("\" ");
					sb.Append("fill=\"rgba(255, 255, 255, 1.0)\" ");
					sb.Append("/>");
				}
				else if (IndicatorType == IndicatorTypeEnum.B)
				{
					// Type B is the horizontal mirror of the vertical type B: the bar runs from xr
					// to 100 - xr, with elliptical caps centered at both ends.
					float xr = 100 * (IndicatorWidth / 2) / sizeGauge.Width;
					float yr = 100 * (IndicatorWidth / 2) / sizeGauge.Height;

					sb.Append("<path d=\"");
					//p移動
					sb.Append(string.Format("M {0} {1} ", xr, 100 * ((sizeGauge.Height - IndicatorWidth) / 2f) / sizeGauge.Height));

					//h移動
					sb.Append(string.Format("h {0} ", 100 - 2 * xr));

					//v移動
					sb.Append(string.Format("v {0} ", 100 * IndicatorWidth / sizeGauge.Height));

					//h移動（反転）
					sb.Append(string.Format("h {0} ", -(100 - 2 * xr)));

					//v移動（反転）
					sb.Append(string.Format("v {0} ", -100 * IndicatorWidth / sizeGauge.Height));

					//p終了
					sb.Append("Z");
					sb.Append("\" ");
					sb.Append("fill=\"rgba(255, 255, 255, 1.0)\" ");
					sb.Append("/>");

					//楕円
					sb.Append(string.Format("<ellipse cx=\"{0}\" cy=\"{1}\" rx= \"{2}\" ry= \"{3}\" ", xr, 50, xr, yr));
					sb.Append("fill=\"rgba(255, 255, 255, 1.0)\" ");
					sb.Append("/>");

					sb.Append(string.Format("<ellipse cx=\"{0}\" cy=\"{1}\" rx= \"{2}\" ry= \"{3}\" ", 100 - xr, 50, xr, yr));
					sb.Append("fill=\"rgba(255, 255, 255, 1.0)\" ");
					sb.Append("/>");
				}
				else if (IndicatorType == IndicatorTypeEnum.C)
				{
					sb.Append("<path d=\"");

					//p移動
					sb.Append(string.Format("M {0} {1} ", 0, 100f * ((sizeGauge.Height - IndicatorWidth) / 2f) / sizeGauge.Height));

					//h移動
					sb.Append(string.Format("h {0} ", 100));

					//v移動
					sb.Append(string.Format("v {0} ", 100 * IndicatorWidth / sizeGauge.Height));

					//h移動（反転）
					sb.Append(string.Format("h {0} ", -100));

					//v移動（反転）
					sb.Append(string.Format("v {0} ", -100 * IndicatorWidth / sizeGauge.Height));

					//p終了
					sb.Append("Z");

					sb.Append("\" ");
					sb.Append("fill=\"rgba(255, 255, 255, 0.2)\" ");
					sb.Append("/>");

					// Over a faint full-length bar at 0.2 alpha, ten 8-unit blocks are placed
					// every 10 units (rx here is the gap, not a corner radius). The blocks start
					// at 0, 10 and so on up to 90, so the last one ends at 98.
					double w2 = 8.0;
					double rx = 2.0;
					double py = 100f * ((sizeGauge.Height - IndicatorWidth) / 2f) / sizeGauge.Height;
					double ph = 100 * IndicatorWidth / sizeGauge.Height;
					double px = 0;

					for (int i = 0; i < 10; i++)
					{
						sb.Append(string.Format("<rect  x=\"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\" rx=\"{4}\" ry=\"{5}\" fill=\"rgba(255, 255, 255, 1.0)\"/>", px, py, w2, ph, 0, 0));
						px += w2 + rx;
					}

				}
			}
			else if ((_gaugeType == GaugeTypeEnum.Meter) & isNeddle)
			{
				double wdt = sizeGauge.Width > sizeGauge.Height ? sizeGauge.Height : sizeGauge.Width;
				// wh is half the needle width in viewBox units, where the radius of 50 spans half
				// the smaller side. This matches the IndicatorWidth / 2 pixels the preview uses.
				// The value 12.5 is a quarter of the radius, the same as rr/8 in
				// SetPreviewIndicatorM.
				double wh = 50 * IndicatorWidth / wdt;
				if (IndicatorType == IndicatorTypeEnum.A)
				{
					sb.Append(string.Format(
						"<path id=\"gi\" d=\"M {0} {1} L {2} -50 L -{3} -50 L -{4} {5} L {6} {7} Z\" fill=\"{8}\" transform=\"translate(50, 50) rotate(0)\" />",
						wh, wh,
						wh, wh, wh, wh, wh, wh,
						AddinnPartsCommon.RGBAString(_indicatorColor)));
				}
				else if (IndicatorType == IndicatorTypeEnum.B)
				{
					sb.Append(string.Format("<path id=\"gi\" d=\"M 0 {0} L {1} 0 L 0 -50 L -{2} 0 L 0 {3} Z\" fill=\"{4}\" transform=\"translate(50, 50) rotate(0)\" />",
						12.5, wh, wh, 12.5, AddinnPartsCommon.RGBAString(_indicatorColor)));
				}
				else if (IndicatorType == IndicatorTypeEnum.C)
				{
					sb.Append(string.Format("<path id=\"gi\" d=\"M {0} {1} L {2} -{3} L {4} -50 L -{5} -{6} L 0 0 Z\" fill=\"{7}\" transform=\"translate(50, 50) rotate(0)\" />",
						0, 0, wh, 12.5, 0, wh, 12.5, AddinnPartsCommon.RGBAString(_indicatorColor)));
				}

			}
			return sb.ToString();
		}


		private double GetDeg(double val)
		{
			// Converts a percentage of the scale into degrees of sweep. With start 270 and stop
			// 90, the sweep is 180, so 50 gives 90. Because the sweep is reduced at 360 or more,
			// stop equal to start gives a sweep of 0 here.
			double deltaA = StopAngle + 360 - StartAngle;
			if (deltaA >= 360)
			{
				deltaA -= 360;
			}

			return deltaA / 100.0 * val;
		}
		private double GetAlarmDeg(ref double stt, ref double stp, ref double rad, double hw)
		{
			// Turns a band percentage into its span in degrees, also returned in radians through
			// rad. stt becomes the angle at which a band ending at StopAngle begins. stp becomes
			// StartAngle plus the span, reduced below 360 and then negated, so callers rotate by
			// its negative.
			double deltaA = DeltaAngle * hw / 100;
			rad = deltaA * (Math.PI / 180);

			stt = StopAngle - deltaA + 360;
			if (stt >= 360)
			{
				stt = stt - 360;
			}

			stp = StartAngle + deltaA;
			if (stp >= 360)
			{
				stp = stp - 360;
			}

			stp = -stp;

			return deltaA;
		}
		private string GetPicturePath(RGPImage rgpImage)
		{
			// The returned href is the callback's result, or an empty string when no callback has
			// been set.
			String picpath = "";
			if (this._cbSavePicture != null)
			{
				picpath = this._cbSavePicture(rgpImage);
			}
			return picpath;
		}

		/// <summary>
		/// 追加ファイルの出力
		/// 
		/// </summary>
		/// <param name="gpxPath">「"path" + @"RGP3Project.gpx"」のパスが渡されるので、「aaa + @"RGP3Project.gpx"」が実ファイルの場合は「aaa」を採用する</param>
		public void PutExtFiles(string gpxPath)
		{
		}

		/// <summary>
		/// オブジェクト文字列の取得
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0} ({1})", Name, Resources.TXT_NAME);
		}

		/// <summary>
		/// 画像保存デリゲートのセット
		/// </summary>
		public void SetSavePictureCallback(SavePictureDelegate callback)
		{
			this._cbSavePicture = callback;
		}

		/// <summary>
		/// プロパティ表示
		/// </summary>
		/// <param name="owner">親ウインドウ</param>
		/// <returns>処理結果</returns>
		public DialogResult ShowPropertyDialog(IWin32Window owner)
		{
			DialogResult ret = DialogResult.Cancel;
			using (DProperty dProp = new DProperty(this))
			{
				ret = dProp.ShowDialog(owner);
			}
			return ret;
		}

		/// <summary>
		/// インターロックアドレスを取得する
		/// </summary>
		/// <returns>取得結果</returns>
		public override DevAddress GetInterlockAddresse()
		{
			// Returns null because this part has no interlock address.
			return null;
		}

		/// <summary>
		/// 読込みアドレスを取得する
		/// </summary>
		/// <returns>取得結果</returns>
		public override DevAddress[] GetReadAddresses()
		{
			// The list always holds exactly one entry, the monitor address, which may be null for
			// a part built with the parameterless constructor.
			List<DevAddress> rtn = new List<DevAddress>();
			rtn.Add(this.MonitorAddress);

			return rtn.ToArray();
		}

		/// <summary>
		/// 書込みアドレスを取得する
		/// </summary>
		/// <returns>取得結果</returns>
		public override DevAddress[] GetWriteAddresses()
		{
			// An empty array, because the gauge only reads.
			return new DevAddress[] { };
		}
		/// <summary>
		/// パーツが表示するデータを更新する
		/// </summary>
		public override void UpdatePartsView()
		{
			// Debug色で表示
			this.DisplayData.BackColor = Color.FromArgb(128, 255, 64, 64);

			// The preview bitmap is rebuilt from the current settings on every call, so each
			// property change shows up the next time this runs.
			DisplayData.BackGround = DrawIndicatorType(this);
			DisplayData.BorderColor = Color.Transparent;
			DisplayData.BorderSize = 1;
			DisplayData.Text = "Simple Gauge";
			DisplayData.TextAlign = TextAlign.Center;
			DisplayData.TextVAlign = TextVAlign.Middle;
			DisplayData.ForeColor = Color.Black;
		}

		public override RGPCheckResult Check(RGPProject.CheckResult resultCallback)
		{
			// Starts from the base check result. CheckLimit is called with exceptions enabled so
			// the violation message reaches this catch. The catch forces Result to false, marks
			// the problem as an error rather than a warning, and passes the message to the
			// callback when one is given.
			const bool defResult = false;
			RGPCheckResult ret = new RGPCheckResult();
			ret = base.Check(resultCallback);

			try
			{
				CheckLimit(
						this._limit.Max,
						this._limit.Min,
						this._limit.HH,
						this._limit.H,
						this._limit.L,
						this._limit.LL,
						this._limit.EnableHH,
						this._limit.EnableH,
						this._limit.EnableL,
						this._limit.EnableLL,
						true
					);
			}
			catch (Exception e)
			{
				ret.Result &= defResult;
				ret.Reason = ReasonEnum.InvalidPartsParam;
				ret.IsWarning = false;
				if (resultCallback != null)
					resultCallback(ret.Reason, this.UID, new Exception(e.Message));
			}

			return ret;
		}

		internal static bool CheckLimit(
						double max,
						double min,
						double HH,
						double H,
						double L,
						double LL,
						bool enableHH,
						bool enableH,
						bool enableL,
						bool enableLL,
						bool enableException
					)
		{
			// Returns true at once when the workspace inhibits checks. Otherwise it walks from Max
			// through each enabled threshold down to Min, and every value must be strictly below
			// the previous one, or strictly above it when Max is below Min. Disabled thresholds
			// are skipped, so only enabled neighbors are compared. Max equal to Min fails
			// immediately.
			bool ret = false;
			if (RGPWorkspace.InhibitCheck) return true;

			try
			{
				bool reverse = false;
				double tmp = 0;
				string vSave = Resources.PROP_MAX.Trim();
				string vComp = "";
				if (max == min)
				{
					throw new RGPException(Resources.ERR_EQUAL_MIN_MAX);
				}
				else if (max < min)
				{
					reverse = true;
				}

				// tmp and vSave hold the last value checked and its display name, so each error
				// message names the two properties involved. For Max 100, HH 90, L 20, LL 20 and
				// Min 0, the check fails at LL because 20 is not below L's 20.
				tmp = max;
				if (enableHH)
				{
					vComp = Resources.PROP_HH;
					if (reverse)
					{
						if (tmp >= HH)
						{
							throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, vSave, vComp));
						}
					}
					else
					{
						if (tmp <= HH)
						{
							throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, vSave, vComp));
						}
					}
					tmp = HH;
					vSave = vComp;
				}
				if (enableH)
				{
					vComp = Resources.PROP_H;
					if (reverse)
					{
						if (tmp >= H)
						{
							throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, vSave, vComp));
						}
					}
					else
					{
						if (tmp <= H)
						{
							throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, vSave, vComp));
						}
					}
					tmp = H;
					vSave = vComp;
				}
				if (enableL)
				{
					vComp = Resources.PROP_L;
					if (reverse)
					{
						if (tmp >= L)
						{
							throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, vSave, vComp));
						}
					}
					else
					{
						if (tmp <= L)
						{
							throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, vSave, vComp));
						}
					}
					tmp = L;
					vSave = vComp;
				}
				if (enableLL)
				{
					vComp = Resources.PROP_LL;
					if (reverse)
					{
						if (tmp >= LL)
						{
							throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, vSave, vComp));
						}
					}
					else
					{
						if (tmp <= LL)
						{
							throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, vSave, vComp));
						}
					}
					tmp = LL;
					vSave = vComp;
				}
				vComp = Resources.PROP_MIN.Trim();
				if (reverse)
				{
					if (tmp >= min)
					{
						throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, vSave, vComp));
					}
				}
				else
				{
					if (tmp <= min)
					{
						throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, vSave, vComp));
					}
				}
				ret = true;

			}
			catch
			{
				// Any exception in the walk, not only RGPException, is rethrown when
				// enableException is true; otherwise the method returns false.
				if (enableException) throw;
			}

			return ret;
		}

		/// <summary>
		/// ゲージタイプに合致したデフォルトレイアウトを適用する
		/// </summary>
		/// <param name="gaugeType">ゲージタイプ</param>
		internal void SetDefaultLayout(GaugeTypeEnum gaugeType)
		{
			// Margin and IndicatorType go through their property setters. The base image is
			// replaced with the built-in image for the chosen gauge type and the plate image with
			// an empty one, both written to the fields directly.
			Margin = new Padding(0);
			IndicatorType = IndicatorTypeEnum.A;
			if (gaugeType == GaugeTypeEnum.Vertical)
			{
				_baseImage = RGPImage.FromInternal("SG_V_01_2d", this);
				_plateImage = new RGPImage(this);
			}
			else if (gaugeType == GaugeTypeEnum.Horizontal)
			{
				_baseImage = RGPImage.FromInternal("SG_H_01_2d", this);
				_plateImage = new RGPImage(this);
			}
			else if (gaugeType == GaugeTypeEnum.Meter)
			{
				_baseImage = RGPImage.FromInternal("SG_M_01_2d", this);
				_plateImage = new RGPImage(this);
			}
		}

		/// <summary>
		/// タイプ別画像へ合成する
		/// </summary>
		internal Image GetPartsImage()
		{
			// Builds a composite image: base color, then the base image over the whole part, then
			// the plate color and plate image inside the margins, and finally a half-transparent
			// white wash over everything. The GetImage results are disposed here, so GetImage must
			// hand back an image the caller owns.
			Image ret = null;

			using (Bitmap bitmap = new Bitmap(Width, Height))
			using (Graphics canvas = Graphics.FromImage(bitmap))
			using (Brush baseBrush = new SolidBrush(BaseColor))
			using (Brush plateBrush = new SolidBrush(PlateColor))
			using (Brush maskBrush = new SolidBrush(Color.FromArgb(128, 255, 255, 255)))
			{
				Rectangle rectBase = new Rectangle(new Point(0, 0), Bounds.Size);
				canvas.FillRectangle(baseBrush, rectBase);

				using (Image bi = BaseImage.GetImage(rectBase.Size))
				{
					if (bi != null)
					{
						canvas.DrawImage(bi, rectBase);
					}
				}
				Rectangle rectPlate = new Rectangle(
					rectBase.X + _margin.Left,
					rectBase.Y + _margin.Top,
					rectBase.Width - _margin.Horizontal,
					rectBase.Height - _margin.Vertical);
				canvas.FillRectangle(plateBrush, rectPlate);


				using (Image pi = PlateImage.GetImage(rectPlate.Size))
				{
					if (pi != null)
					{
						canvas.DrawImage(pi, rectPlate);
					}
				}

				canvas.FillRectangle(maskBrush, rectBase);

				// Copying into a new Bitmap keeps the result usable after the working bitmap is
				// disposed at the end of the using block.
				ret = new Bitmap(bitmap);
			}

			return ret;
		}
		
		public override string[] GetImagePath()
		{
			// For each built-in image, the Path is split on ':' and, when there are exactly two
			// parts, the second part is added in upper case. For example, "a:b" yields "B". Images
			// stored elsewhere are skipped, so the array holds at most two names.
			List<string> rtn = new List<string>();
			if (_baseImage != null)
			{
				if (_baseImage.ImageLoaction == ImageLoactionEnum.Internal)
				{
					string[] splt = _baseImage.Path.Split(':');
					if (splt.Length == 2)
					{
						rtn.Add(splt[1].ToUpper());
					}
				}
			}
			if (_plateImage != null)
			{
				if (_plateImage.ImageLoaction == ImageLoactionEnum.Internal)
				{
					string[] splt = _plateImage.Path.Split(':');
					if (splt.Length == 2)
					{
						rtn.Add(splt[1].ToUpper());
					}
				}
			}

			return rtn.ToArray();
		}
		#endregion
	}
}
