/*
 * Binds static methods to link.dll exports for street names, addresses, nearest grid and link
 * lookup, and route numbers and names. Text results are written into caller-supplied
 * StringBuilders.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace ELTADOR.Interop
{
	/// <summary>
	/// Summary description for Link.
	/// </summary>
	public class Link
	{
		protected const string _linkPath = "link.dll";

		// old legacy servies (keep for now for report processing in app
		[DllImport(_linkPath, EntryPoint="?GetFullStreetNameOrNumber@@YAHKGPADH_N111@Z", CallingConvention=CallingConvention.Cdecl)] 
		public static extern int GetFullStreetNameOrNumber( uint grid, ushort link, StringBuilder pName, int bufSize, bool AddPrefix, bool AddType, bool AddSuffix, bool AddRouteNumber);


		/// <summary>
		/// The LPWStr marshaling makes pName UTF-16, and its capacity should be at least outBufLen.
		/// </summary>
		[DllImport(_linkPath, CallingConvention=CallingConvention.StdCall)] 
		public static extern int GetFullAddress( [MarshalAs(UnmanagedType.LPWStr)] StringBuilder pName, int outBufLen, int Grid, int Link, bool addNumber);

		[DllImport(_linkPath, CallingConvention=CallingConvention.StdCall)] 
		public static extern int GetStreetName( int Grid, int Link,  [MarshalAs(UnmanagedType.LPWStr)] StringBuilder pName, int outBufLen, bool bAnglicize);

		[DllImport(_linkPath, CallingConvention=CallingConvention.StdCall)] 
		public static extern int Link_GetNearestGridAndLink( ref StopInfo pStopInfo, int gridLevel, bool bMatchDir, char inDir );

		// mgr
		[DllImport(_linkPath, CallingConvention=CallingConvention.StdCall)] 
		public static extern uint Link_GetRouteNumber( string pRouteNumber );

		[DllImport(_linkPath, CallingConvention=CallingConvention.StdCall)] 
		public static extern void Link_GetRouteName( int routeNum, string alpha, StringBuilder name);

		/// <summary>
		/// Overloads the method above; C# picks one by argument types, and both bind to the export
		/// named Link_GetRouteName.
		/// </summary>
		[DllImport(_linkPath, CallingConvention=CallingConvention.StdCall)] 
		public static extern uint Link_GetRouteName( uint routeNumber, out string pRouteName );
		
	}
}
