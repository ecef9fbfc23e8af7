/*
 * Starts the updater's Windows Forms window. With no arguments the form runs at once. Otherwise
 * CommandLine examines the arguments, and the form runs only when CheckForUpdates returns true,
 * after receiving that object's update list and a parent process id. The form is disposed in every
 * case.
 */
using System;
using System.Windows.Forms;

namespace ELTADOR.Updater
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main( string[] args )
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault( false );
            UpdateForm form = new UpdateForm();
            bool check = false;
            if ( args.Length == 0 )
                check = true;
            else
            {
                CommandLine cmd_line = new CommandLine();
                check = cmd_line.CheckForUpdates( args );
                if ( check )
                {
                    form.UpdateList = cmd_line.UpdateList;
                    // The parent process id is read from the third argument as an integer.
                    form.ParentProcess = Convert.ToInt32( args[ 2 ] ); 
                }
            }
            if ( check )
                Application.Run( form );
            form.Dispose();
        }
    }
}
