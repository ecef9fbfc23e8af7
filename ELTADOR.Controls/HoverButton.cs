using System;
using System.Drawing;
using System.Windows.Forms;

namespace ELTADOR.Controls
{
	public class HoverButton : Button
	{
		#region member vars
		private bool _isCurrent;
		private Image _defaultImage;
		private Image _hoverImage;
		private Image _disabledImage;
		private Image _currentImage;
		private Color _defaultColor = Color.White;
		private Color _hoverTextColor = Color.FromArgb(145, 120, 2);
		private Color _borderColor = Color.FromArgb(125, 127, 148);
		private Color _hoverBorderColor = Color.FromArgb(216, 178, 63);
		private Color _disabledBorderColor = Color.FromArgb(185, 186, 189);
		private Color _currentTextColor = Color.White;
		#endregion

		public HoverButton()
		{
			// The border is zero and the mouse colors are transparent, so only the swapped images
			// and colors show the button's state.
			BackgroundImageLayout = ImageLayout.None;
			FlatStyle = FlatStyle.Flat;
			FlatAppearance.BorderSize = 0;
			FlatAppearance.MouseDownBackColor = Color.Transparent;
			FlatAppearance.MouseOverBackColor = Color.Transparent;
			ForeColor = Color.White;
		}

		/// <summary>
		/// This hides the base Enabled, so the image swap happens only through a HoverButton
		/// reference. Setting Enabled through a Control or Button reference changes only the base
		/// state.
		/// </summary>
		public new bool Enabled
		{
			get { return base.Enabled; }
			set
			{
				base.Enabled = value;

				//if the value is enabled, requires 3 things possibly set. 
				//if not enabled, requires two things set.
				if (value)
				{
					//button is either current or not at this point.
					if (_isCurrent)
					{
						//if current, set current up
						if (_currentImage != null)
						{
							BackgroundImage = _currentImage;
						}
					}
					else
					{
						//if not current, set normal back
						if (_defaultImage != null)
						{
							BackgroundImage = _defaultImage;
						}
					}
					//not current and enabled, so set border normal.
					FlatAppearance.BorderColor = _borderColor;
				}
				else
				{
					//currently disabled, set to whatever the _disabled is.
					if (_disabledImage != null)
					{
						// The disabled look, image and border alike, applies only when a disabled
						// image is set.
						BackgroundImage = _disabledImage;
						FlatAppearance.BorderColor = _disabledBorderColor;
					}
				}
			}
		}

		/// <summary>
		/// Allow user to change color of text
		/// </summary>
		public new Color ForeColor
		{
			get { return base.ForeColor; }
			set
			{
				//save the color if we need to remove the current setting
				base.ForeColor = value;
				_defaultColor = value;
			}
		}

		/// <summary>
		/// Is the button the current celected one (such as Help when in help section)
		/// </summary>
		public bool CurrentButton
		{
			//assumes the permanent image was set in the control designer
			get { return _isCurrent; }
			// Setting true with no current image changes only the flag, and the look stays as it
			// was.
			set
			{
				//set if the button is selected
				_isCurrent = value;

				//check if the button is selected
				if (_isCurrent && _currentImage != null)
				{
					//current button, has image
					BackgroundImage = _currentImage;
					// base.ForeColor is used so _defaultColor keeps the caller's color for the
					// restore when the button stops being current.
					base.ForeColor = _currentTextColor;
					FlatAppearance.BorderColor = _hoverBorderColor;
				}
				else if (!_isCurrent)
				{
					//not current
					BackgroundImage = _defaultImage;
					base.ForeColor = _defaultColor;
					FlatAppearance.BorderColor = _borderColor;
				}
			}
		}

		public Image CurrentButtonImage
		{
			get { return _currentImage; }
			set { _currentImage = value; }
		}

		public Color CurrentTextColor
		{
			get { return _currentTextColor; }
			set { _currentTextColor = value; }
		}

		public Image DefaultImage
		{
			get { return _defaultImage; }
			set
			{
				_defaultImage = value;
				// The new image replaces the background at once, even while the button is hovered.
				BackgroundImage = value;
			}
		}

		public Image HoverImage
		{
			get { return _hoverImage; }
			set { _hoverImage = value; }
		}

		public Image DisabledImage
		{
			get { return _disabledImage; }
			set { _disabledImage = value; }
		}

		public Color HoverTextColor
		{
			get { return _hoverTextColor; }
			set { _hoverTextColor = value; }
		}

		public bool ShowBorder
		{
			// ShowBorder is true whenever BorderSize is not zero, and setting it to true always
			// sets 1 pixel.
			get { return FlatAppearance.BorderSize != 0; }
			set
			{
				if (value != false)
				{
					FlatAppearance.BorderSize = 1;
					FlatAppearance.BorderColor = _borderColor;
				}
				else
				{
					FlatAppearance.BorderSize = 0;
				}
			}
		}

		/// <summary>
		/// Sets and gets the default border color.
		/// </summary>
		public Color BorderColor
		{
			get { return _borderColor; }
			set
			{
				_borderColor = value;
				FlatAppearance.BorderColor = value;
			}
		}

		public bool TileBackground
		{
			get { return BackgroundImageLayout == ImageLayout.Tile; }
			set
			{
				if (value != false)
				{
					BackgroundImageLayout = ImageLayout.Tile;
				}
				else
				{
					BackgroundImageLayout = ImageLayout.None;
				}
			}
		}

		public Color HoverBorderColor
		{
			get { return _hoverBorderColor; }
			set { _hoverBorderColor = value; }
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			// Hover does nothing when there is no hover image or when the button is current.
			if (_hoverImage != null && !_isCurrent)
			{
				BackgroundImage = _hoverImage;
				base.ForeColor = _hoverTextColor;
				FlatAppearance.BorderColor = _hoverBorderColor;
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (!_isCurrent)
			{
				// On leave a disabled button shows its disabled image, which may be null.
				BackgroundImage = Enabled ? _defaultImage : _disabledImage;
				ForeColor = _defaultColor;
				FlatAppearance.BorderColor = _borderColor;
			}
		}
	}
}
