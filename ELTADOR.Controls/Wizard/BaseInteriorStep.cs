/*
 * Derives from BaseStep and adds nothing but a designer-style InitializeComponent that sets its
 * Name, plus the usual disposal of components.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ELTADOR.Controls.Wizard
{
	public class BaseInteriorStep : BaseStep
	{
		private IContainer components;

		public BaseInteriorStep()
		{
			InitializeComponent();
		}

		#region clean up

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region component initialization

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Name = "BaseInteriorStep";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
