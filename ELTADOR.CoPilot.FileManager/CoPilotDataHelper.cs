/*
 * Holds CoPilot directory names and reads string settings from the native configuration store
 * through ELTADOR.Interop.
 */
using System.IO;
using System.Security.Permissions;
using ELTADOR.Interop;

namespace ELTADOR.CoPilot.FileManager
{
    public class CoPilotDataHelper
    {
        #region CoPilot Directory Helpers

        public const string CopilotRootDir = "copilot";
        public const string CopilotGPSTracksDir = "gpstracks";
        public const string CopilotSpeechDir = "speech";
        public const string CopilotThemeDir = @"ADDON\skins";

        #endregion

        #region CoPilot Native Methods


        public static string GetConfigSetting (string configKey, string name)
        {
            // Uses a buffer of 128 characters by default.
            return GetConfigSetting(configKey, name, 128);
        }

        public static string GetConfigSetting(string configKey, string name, int len)
        {
            System.Text.StringBuilder value = new System.Text.StringBuilder(len);
            // The value is read into a StringBuilder of capacity len. A nonzero return from
            // Config_GetStrVal yields the text that was filled in, and zero yields an empty
            // string.
            if (ELTADOR.Interop.Config.Config_GetStrVal(configKey, name, value, value.Capacity) != 0)
            {
                return value.ToString();
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion

    }
}
