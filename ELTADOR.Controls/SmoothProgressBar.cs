/*
 * A custom-painted progress bar. Each setter stores its value and calls Invalidate, and OnPaint
 * redraws everything from the fields. Position is clamped whenever it or either limit changes, and
 * the fill width is its share of the range. Painting runs in layers: background, gradient blocks,
 * border, then text with an optional shadow.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ELTADOR.Controls
{
	/// <summary>
	/// A progress bar that paints itself: a band shaded from ColorBarBorder at its edges to
	/// ColorBarCenter in the middle, drawn in blocks StepWidth wide with StepDistance between them
	/// (a StepDistance of 0 draws one solid band), with Text centred over it.
	/// </summary>
	public class SmoothProgressBar : Control
	{
		#region member vars
		private int _position;
		private int _positionMin;
		private int _positionMax = 100;
		private Color _colorBackGround = Color.White;
		private Color _colorBarBorder = Color.FromArgb(170, 240, 170);
		private Color _colorBarCenter = Color.FromArgb(10, 150, 10);
		private Color _colorText = Color.Black;
		private bool _showBorder = true;
		private bool _textShadow;
		private byte _stepDistance = 2;
		private byte _stepWidth = 6;
		#endregion

		public SmoothProgressBar()
		{
			// Every frame is drawn off screen in OnPaint, and ResizeRedraw repaints the whole bar
			// because the fill width depends on Width.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		#region properties
		/// <summary>
		/// The current value, kept between PositionMin and PositionMax.
		/// </summary>
		public int Position
		{
			get { return _position; }
			set
			{
				// Clamps into [min, max]: with 0 and 100, 150 becomes 100 and -5 becomes 0. If min
				// exceeds max, Math.Max makes the result min.
				_position = Math.Max(_positionMin, Math.Min(_positionMax, value));
				Invalidate();
			}
		}

		public int PositionMin
		{
			get { return _positionMin; }
			set
			{
				_positionMin = value;
				// Reassigning the current value clamps it into the new range and repaints.
				Position = _position;
			}
		}

		public int PositionMax
		{
			get { return _positionMax; }
			set
			{
				_positionMax = value;
				Position = _position;
			}
		}

		public Color ColorBackGround
		{
			get { return _colorBackGround; }
			set { _colorBackGround = value; Invalidate(); }
		}

		public Color ColorBarBorder
		{
			get { return _colorBarBorder; }
			set { _colorBarBorder = value; Invalidate(); }
		}

		public Color ColorBarCenter
		{
			get { return _colorBarCenter; }
			set { _colorBarCenter = value; Invalidate(); }
		}

		public Color ColorText
		{
			get { return _colorText; }
			set { _colorText = value; Invalidate(); }
		}

		public bool ShowBorder
		{
			get { return _showBorder; }
			set { _showBorder = value; Invalidate(); }
		}

		public bool TextShadow
		{
			get { return _textShadow; }
			set { _textShadow = value; Invalidate(); }
		}

		public byte StepDistance
		{
			get { return _stepDistance; }
			set { _stepDistance = value; Invalidate(); }
		}

		public byte StepWidth
		{
			get { return _stepWidth; }
			set { _stepWidth = value; Invalidate(); }
		}
		#endregion

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(_colorBackGround);

			Rectangle bar = ClientRectangle;
			if (_showBorder)
			{
				// Insets one pixel so the fill stays inside the border drawn later.
				bar.Inflate(-1, -1);
			}
			int range = _positionMax - _positionMin;
			// The fill is proportional: a 200 px bar with range 0–100 and position 30 fills 60 px.
			// The long cast keeps Width × offset from overflowing int, and a range of zero or less
			// draws nothing.
			int filled = range > 0 ? (int)((long)bar.Width * (_position - _positionMin) / range) : 0;
			if (filled > 0 && bar.Height > 0)
			{
				using (LinearGradientBrush brush = new LinearGradientBrush(bar, _colorBarBorder, _colorBarCenter, LinearGradientMode.Vertical))
				{
					ColorBlend blend = new ColorBlend();
					blend.Colors = new Color[] { _colorBarBorder, _colorBarCenter, _colorBarBorder };
					blend.Positions = new float[] { 0f, 0.5f, 1f };
					brush.InterpolationColors = blend;
					if (_stepDistance == 0)
					{
						g.FillRectangle(brush, bar.X, bar.Y, filled, bar.Height);
					}
					else
					{
						// A block starts every StepWidth + StepDistance pixels. With 6 and 2 and
						// 20 px filled, blocks start at 0, 8 and 16, and the last is cut to 4 px.
						for (int x = 0; x < filled; x += _stepWidth + _stepDistance)
						{
							g.FillRectangle(brush, bar.X + x, bar.Y, Math.Min(_stepWidth, filled - x), bar.Height);
						}
					}
				}
			}
			if (_showBorder)
			{
				using (Pen pen = new Pen(_colorBarBorder))
				{
					// Drawn over the whole client area with Width−1 and Height−1, because
					// DrawRectangle's outline covers one pixel past the given size.
					g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
				}
			}
			if (Text.Length > 0)
			{
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;
					if (_textShadow)
					{
						Rectangle shadow = ClientRectangle;
						// The shadow is the same centred text shifted one pixel down and right in
						// half-transparent black, drawn first so the real text covers it.
						shadow.Offset(1, 1);
						using (Brush brush = new SolidBrush(Color.FromArgb(128, Color.Black)))
						{
							g.DrawString(Text, Font, brush, shadow, format);
						}
					}
					using (Brush brush = new SolidBrush(_colorText))
					{
						g.DrawString(Text, Font, brush, ClientRectangle, format);
					}
				}
			}
			base.OnPaint(e);
		}
	}
}
