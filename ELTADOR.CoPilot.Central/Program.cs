using System;
using System.Threading;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Forms;

namespace ELTADOR.CoPilot.Central
{
	/// <summary>
	/// Starts CoPilot Central: the builder creates the parts, the startup coordinator shows the
	/// splash, builds, binds and shows the main window, and the message loop runs on it.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			CoordinatorStartup startup = Builder.Instance.Startup;
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(startup.WorkerThreadHandler);
			// Mono ends the message loop on a user-interface thread exception that no handler
			// takes; it is reported as a worker thread's is, and the program runs on.
			Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e)
			{
				startup.WorkerThreadHandler(sender, new UnhandledExceptionEventArgs(e.Exception, false));
			};

			startup.Run();

			// A failed Build leaves no main window to run on, and nothing to shut down.
			MainForm mainForm = Builder.Instance.FormMain;
			if (mainForm != null && mainForm.Visible)
			{
				Application.Run(mainForm);
				Builder.Instance.Shutdown.Run();
				Builder.Instance.Dispose();
			}
		}
	}
}
