/*
 * At shutdown, hides the main form if one exists, then saves the user settings.
 */
namespace ELTADOR.CoPilot.Central
{
	public class CoordinatorShutdown
	{
		public CoordinatorShutdown()
		{
		}

		public void Run()
		{
			// hide mainForm
			if (Builder.Instance.FormMain!=null)
				Builder.Instance.FormMain.Visible=false;

			// save settings
			Properties.Settings.Default.Save();
		}
	}
}
