using System.Windows.Forms;

namespace ELTADOR.Controls.Wizard
{
	/// <summary>
	/// The base of every wizard step.
	/// </summary>
	public class BaseStep : UserControl
	{
	}
}
