/*
 * Exposes a native configuration store through static P/Invoke calls that read and write string
 * and integer values under a key and a name. Getters fill a caller-sized StringBuilder, or a ref
 * int that must be initialized first.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace ELTADOR.Interop
{
    public class Config
    {

        /// <summary>
        /// Protected, so derived classes can bind further imports to the same library.
        /// </summary>
        protected const string _configPath = "config.dll";

        /// <summary>
        /// len should not exceed the StringBuilder's capacity, since native code writes up to len
        /// into it.
        /// </summary>
        [DllImport(_configPath, EntryPoint = "Config_GetStrVal")]
        public static extern int Config_GetStrVal(string pKey, string pName, StringBuilder pVal, int len);

        [DllImport(_configPath, EntryPoint = "Config_SetStrVal")]
        public static extern int Config_SetStrVal(string pKey, string pName, string pVal);

        [DllImport(_configPath, EntryPoint = "Config_GetIntVal")]
        public static extern int Config_GetIntVal(string pKey, string pName, ref int pVal);

        [DllImport(_configPath, EntryPoint = "Config_SetIntVal")]
        public static extern int Config_SetIntVal(string pKey, string pName, int pVal);

        [DllImport(_configPath, EntryPoint = "Config_GetDirPath")]
        public static extern int Config_GetDirPath(string pName, StringBuilder pVal, int len);

        /// <summary>
        /// Binds to the same export as the overload above but also passes bCreate, which is
        /// marshaled as a 4-byte Win32 BOOL by default.
        /// </summary>
        [DllImport(_configPath, EntryPoint = "Config_GetDirPath")]
        public static extern int Config_GetDirPath(string pName, StringBuilder pVal, int len, bool bCreate);

        [DllImport(_configPath, EntryPoint = "Config_GetDataExistCode")]
        public static extern int Config_GetDataExistCode();
    }
}
