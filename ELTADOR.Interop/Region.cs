/*
 * Wraps region.dll exports that list states, regions and jurisdictions by index and convert
 * between indexes, numeric codes, abbreviations and names under the schemes in RegionType. Most
 * strings and StringBuilder outputs use default ANSI marshaling, and the caller passes the
 * builder's capacity as the buffer size. RegionMgr_Code2Name is the UTF-16 exception. Two lookups
 * return native string pointers that small wrappers copy into managed strings.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace ELTADOR.Interop
{
	/// <summary>
	/// Summary description for Region.
	/// </summary>
	public class Region
	{
		protected const string _regionPath = "region.dll";

		// RegionManager.cpp
		[DllImport(_regionPath, EntryPoint="RegionMgr_GetStateName", CallingConvention=CallingConvention.StdCall)] 
		private static extern IntPtr RegionMgr_GetStateNamePtr( int index );
		/// <summary>
		/// Copies the ANSI string at the returned pointer into a managed string. The pointer isn't
		/// freed here, and a null pointer gives null.
		/// </summary>
		public static string RegionMgr_GetStateName( int index ) { return Marshal.PtrToStringAnsi( RegionMgr_GetStateNamePtr( index ) ); }
		

		[DllImport(_regionPath, EntryPoint="RegionMgr_GetStateAbbrev", CallingConvention=CallingConvention.StdCall)] 
		private static extern IntPtr RegionMgr_GetStateAbbrevPtr( int index );
		public static string RegionMgr_GetStateAbbrev( int index ) { return Marshal.PtrToStringAnsi( RegionMgr_GetStateAbbrevPtr( index ) ); }

		[DllImport(_regionPath, CallingConvention=CallingConvention.StdCall)] 
		public static extern int RegionMgr_GetStatesListCount();

		[DllImport(_regionPath, CallingConvention=CallingConvention.StdCall)] 
		public static extern int RegionMgr_GetRegionListCount();

		/// <summary>
		/// JURISD_ERROR = -1, JURISD_STATE = 0 and JURISD_COUNTRY = 1.
		/// </summary>
		public enum JurisdLevel 
		{	JURISD_ERROR = -1, JURISD_STATE, JURISD_COUNTRY };

		[DllImport(_regionPath, CallingConvention=CallingConvention.StdCall)] 
		public static extern Region.JurisdLevel RegionMgr_UseStateCountry( string regAbbrev );

		/// <summary>
		/// Implicit values run from RGNTYPE_UNKNOWN = 0 to RGNTYPE_COUNTRY_ISO = 8 and cross as
		/// integers. Reordering or inserting members changes what the native side receives.
		/// </summary>
		public enum RegionType
		{
			RGNTYPE_UNKNOWN,
			RGNTYPE_REGION,
			RGNTYPE_COUNTRY,
			RGNTYPE_COUNTRY_UN,
			RGNTYPE_COUNTRY_FIPS,
			RGNTYPE_COUNTRY_EU,
			RGNTYPE_COUNTRY_ELTADOR,
			RGNTYPE_JURISDICTION,
			RGNTYPE_COUNTRY_ISO
		}
		[DllImport(_regionPath, CallingConvention=CallingConvention.StdCall)] 
		public static extern int RegionMgr_SetCountryAbbrevType( Region.RegionType rt );

		[DllImport(_regionPath, CallingConvention=CallingConvention.StdCall)] 
		public static extern int RegionMgr_GetJurisdictionListCountByRegion( int index );

		/// <summary>
		/// jurisIndex can run from 0 to below the count RegionMgr_GetJurisdictionListCountByRegion
		/// returns for regIndex. Each entry's level comes back through StateOrCountry.
		/// </summary>
		[DllImport(_regionPath, CallingConvention=CallingConvention.StdCall)] 
		public static extern int RegionMgr_GetJurisdictionCode( int regIndex, int jurisIndex, out JurisdLevel StateOrCountry );

		/// <summary>
		/// buffsize tells the native side how much it may write, so it shouldn't exceed the
		/// builder's capacity.
		/// </summary>
		[DllImport(_regionPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int RegionMgr_Index2Abbrev(int index, Region.RegionType inType, Region.RegionType outType, StringBuilder buffer, int buffsize);	

		[DllImport(_regionPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int RegionMgr_Code2Abbrev(string regAbbr, int code, Region.RegionType inType, Region.RegionType outType, StringBuilder buffer, int buffsize);	

		[DllImport(_regionPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int RegionMgr_Abbrev2Code( string pRegAbbrev, string pAbbrev, RegionType inType, RegionType outType );

		/// <summary>
		/// This binds to the wide-character export with CharSet.Unicode, so regAbbr and buffer are
		/// UTF-16 here while neighbouring calls use ANSI.
		/// </summary>
		[DllImport(_regionPath, EntryPoint="RegionMgr_Code2NameW", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode)]
		public static extern int RegionMgr_Code2Name(string regAbbr, int code, Region.RegionType inType, Region.RegionType outType, StringBuilder buffer, int buffsize);

		[DllImport(_regionPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int RegionMgr_Name2Abbrev( string pRegID, string pName, RegionType inType, RegionType outType, StringBuilder buffer, int buffSize );

		[DllImport(_regionPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int RegionMgr_Code2Code( string regAbbr, int code, Region.RegionType inType, Region.RegionType outType );

		[DllImport(_regionPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int RegionMgr_Abbrev2Index( string pRegID, string pAbbrev, Region.RegionType inType );

		/// <summary>
		/// The bool return is marshaled from a 4-byte BOOL.
		/// </summary>
		[DllImport(_regionPath, CallingConvention=CallingConvention.StdCall)]
		public static extern bool RegionMgr_FindDefaultRegionAbbrev( StringBuilder buffer, int buffsize );

		/// <summary>
		/// Takes the same grid and link numbers used by the Link calls.
		/// </summary>
		[DllImport(_regionPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int RegionMgr_GetLinkCountry(int gridId, int linkId );
	}
}
