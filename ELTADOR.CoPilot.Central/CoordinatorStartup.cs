/*
 * Runs application startup behind a splash form: the splash is shown and painted, then the builder
 * constructs the objects; only if that succeeds are they bound, internet settings applied and the
 * main form shown. Unhandled exceptions other than thread aborts are shown in a message box.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using ELTADOR.CoPilot.Central.Business;

namespace ELTADOR.CoPilot.Central
{
   public class CoordinatorStartup
   {
      #region Public methods

      public void Run()
      {
         System.Threading.Thread.CurrentThread.Name = "User Interface";
         Builder.Instance.FormSplash.Show();
         Builder.Instance.FormSplash.Update();
         // Mono paints only from the message queue, so its pending paint is handled here.
         Application.DoEvents();
         // On failure the main form never appears, yet the splash still closes.
         if(Builder.Instance.Build())
         {
            Builder.Instance.Binder.InitialBind();
            this.InitializeSystem();
            Builder.Instance.FormMain.Show();
            Builder.Instance.FormMain.Update();
         }
         Builder.Instance.FormSplash.Close();
      }

      public void WorkerThreadHandler(Object sender, UnhandledExceptionEventArgs args)
      {
         // Thread aborts pass silently, while other exceptions show their full text.
         if(!(args.ExceptionObject is ThreadAbortException))
         {
            Exception ex = args.ExceptionObject as Exception;
            MessageBox.Show(ex.ToString());
         }
      }

      #endregion Public methods

      #region Private methods

      private void InitializeSystem()
      {
         // The saved setting decides whether internet objects are built at startup.
         InternetConnection.Instance.AutoConnect = Properties.Settings.Default.AutoConnectInternet;
         if(InternetConnection.Instance.AutoConnect)
            Builder.Instance.InitializeInternetObjects();
      }

      #endregion Private methods
   }
}
