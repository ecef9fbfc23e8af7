/*
 * Declares P/Invoke entry points into the native fuelopt.dll using default marshalling. Text comes
 * back through a caller-supplied StringBuilder, and BufLen passes its capacity as the only bound
 * the native side receives.
 */
namespace ELTADOR.Interop
{
    using System.Runtime.InteropServices;
    using System.Text;

    public class FuelOpt
    {
        public const string pathtrip = "fuelopt.dll";

        [DllImport("fuelopt.dll")]
        public static extern int Fuel_GetXML(string pszInput, StringBuilder pszOutput, int BufLen);

        [DllImport("fuelopt.dll")]
        public static extern int Fuel_GetLocation(int index, string pszXMLIn, string pElement, string pszSearchTag, StringBuilder pszOut, int BufLen);

        [DllImport("fuelopt.dll")]
        public static extern int Fuel_GetNumberOfElements(string pszXMLIn, string pElement);

        [DllImport("fuelopt.dll")]
        public static extern int Fuel_GetStatusReport(string pszXMLIn, StringBuilder pszOut, int BufLen);
    }
}
