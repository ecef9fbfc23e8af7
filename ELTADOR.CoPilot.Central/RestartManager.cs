/*
 * Registers the process for restart with Windows and recognises the end-session query sent when
 * applications are being closed. Registration is skipped on systems older than Vista.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ELTADOR.CoPilot.Central
{
  public class RestartManager
  {

    private const int WM_QUERYENDSESSION = 0x11;
    private const int ENDSESSION_CLOSEAPP = 0x1;

    [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
    static extern uint RegisterApplicationRestart(string pszCommandline, int dwFlags);

    public static bool IsRestartMessage(Message msg)
    {
      bool retVal = false;
      if (msg.Msg == WM_QUERYENDSESSION)
      {
        // Only the close-app bit is tested, so an LParam of 0x1 matches and 0x0 does not.
        if ((msg.LParam.ToInt64() & ENDSESSION_CLOSEAPP) == ENDSESSION_CLOSEAPP)
        {
          retVal = true;
        }
      }
      return retVal;
    }

    public static void RegisterApplicationForRestart(string restartCommandLine)
    {
      if (RunningVistaOrLater())
      {
        RegisterApplicationRestart(restartCommandLine, 0);
      }
    }

    public static bool RunningVistaOrLater()
    {
      // Version 6.0 (Vista) or later gives true, and 5.x gives false.
      if (Environment.OSVersion.Version.Major > 5)
        return true;
      return false;
    }
  }
}
