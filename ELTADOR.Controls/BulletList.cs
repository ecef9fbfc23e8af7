using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

namespace ELTADOR.Controls
{
	/// <summary>
	/// A Label that draws its Text as a header line, then one line per item, each item line
	/// starting with the bullet and a space.
	/// </summary>
	public class BulletList : Label
	{
		#region constructors

		public BulletList()
		{
			items = new StringCollection();
		}

		#endregion

		#region properties

		/// <summary>
		/// A collection of items to appear under the 'header'
		/// </summary>
		[
		Category("Appearance"),
		Description("A collection of items to appear with a bullet"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")
		] public virtual StringCollection Items
		{
			get { return items; }
		}

		/// <summary>
		/// Gets/Sets the character that will be displayed before each bulleted item
		/// </summary>
		[
		Category("Appearance"),
		Description("Gets/Sets the character that will be displayed before each bulleted item"),
		Browsable(true),
		DefaultValue('•')
		] public virtual char BulletCharacter
		{
			get { return bulletCharacter; }
			set { bulletCharacter = value; }
		}

		#endregion

		#region member vars

		/// <summary>
		/// List of items to appear with a bullet
		/// </summary>
		private StringCollection items;

		/// <summary>
		/// Character to use as the bullet character
		/// </summary>
		private char bulletCharacter = '•';

		#endregion

		protected override void OnPaint(PaintEventArgs e)
		{
			//Draws each bullet
			Graphics graph = e.Graphics;
			PointF point = new PointF(0, 0);
			// The brush is made from ForeColor on each paint and disposed afterwards.
			using (Brush brush = new SolidBrush(ForeColor))
			{
				StringFormat format = StringFormat.GenericTypographic;
				SizeF lastSize = graph.MeasureString(Text, Font);

				graph.DrawString(Text, Font, brush, point, format);
				// With no items, only the header is drawn.
				foreach (string itemText in items)
				{
					string lineText = BulletCharacter + " " + itemText;
					// Each line starts below the one before it by that line's measured height.
					// With a height of 15, the header is drawn at 0 and the items at 15, 30 and so
					// on.
					point.Y += lastSize.Height;
					lastSize = graph.MeasureString(lineText, Font);
					Trace.WriteLine(point.ToString());
					graph.DrawString(lineText, Font, brush, point, format);
				}
			}
		}
	}
}
