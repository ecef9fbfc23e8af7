using System.Windows.Forms;

namespace ELTADOR.Controls
{
	/// <summary>
	/// A panel that stacks the controls added to it one below the other and scrolls when they do
	/// not fit.
	/// </summary>
	public class ScrollingPanel : FlowLayoutPanel
	{
		public ScrollingPanel()
		{
			AutoScroll = true;
			FlowDirection = FlowDirection.TopDown;
			WrapContents = false;
		}

		/// <summary>
		/// Adds the control below the ones already listed.
		/// </summary>
		public void Add(Control control)
		{
			Controls.Add(control);
		}

		/// <summary>
		/// Removes and disposes every listed control.
		/// </summary>
		public void Clear()
		{
			while (Controls.Count > 0)
			{
				Controls[0].Dispose();
			}
		}
	}
}
