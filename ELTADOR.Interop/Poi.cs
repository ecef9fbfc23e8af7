/*
 * Wraps poi.dll exports that search points of interest near a coordinate or within a set, read
 * category and type tables, keep an index-addressed list of the user's places, and create, fill,
 * rename and delete custom sets. Data crosses the boundary in three forms: structs whose layouts
 * are declared below, raw IntPtr buffers the caller owns, and UTF-16 strings where LPWStr is
 * given. Custom-set calls chain through IDs handed back by ref: a set ID leads to category and
 * type IDs, and a name lookup yields the index the remove call takes. POIMatch, POICategory and
 * POISetInfoStructComparer are managed helpers for sorting and display.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;

namespace ELTADOR.Interop
{

	public class Poi
	{
		/// <summary>
		/// This is the SizeConst of the 256-character string fields below. ByValTStr counts the
		/// terminating null inside that size, so at most 255 characters survive and longer strings
		/// are cut.
		/// </summary>
		public const int POI_GeneralLength = 256;

		protected const string _poiPath = "poi.dll";

		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern void POI_ClearList();

		/// <summary>
		/// Unlike most exports here this one is cdecl, and the convention must match the native
		/// side. pPOIFeatures is a raw pointer to caller-owned memory with maxItems passed
		/// alongside it, and the progress parameter's name asks for IntPtr.Zero.
		/// </summary>
		[DllImport(_poiPath, CallingConvention=CallingConvention.Cdecl)]
		public static extern int POI_CreateSearchList(int lon, 
			int lat, 
			int mileage, 
			eTUnitsType distUnit, 
			string name, 
			ushort typeID, 
			bool searchAllCats, 
			IntPtr UpdateProgMeter_MustBeNull, 
			IntPtr pPOIFeatures, 
			uint maxItems );

		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int POI_GetBmpNameFromID( StringBuilder nameBuf, int lBufSize, ushort poiID );
	
		/// <summary>
		/// UT_Miles = 1 and UT_KMs = 2, so 0 has no name.
		/// </summary>
		public enum eTUnitsType	{	UT_Miles = 1, UT_KMs };

		/// <summary>
		/// Results are written into the caller's catInfo buffer, bounded by maxLen. POI_GetCatCount
		/// returns a count through its out parameter, which a caller can use to size that buffer.
		/// </summary>
		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern bool POI_GetAllCategories(   bool includeAll, IntPtr catInfo, int maxLen );

		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern bool POI_GetTypesFromCatID( int catID, bool includeAll, IntPtr typeInfo, int maxLen );

		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern bool POI_GetNumTypesFromCatID( int catID, bool includeAll, out int typeCount );
	
		
		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern bool POI_GetCatCount(   bool includeAll, out int typeCount );	

		// my places
		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int MyPOI_GetNumPlaces();
		
		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int MyPOI_InsertPlace( ref DiskPOI pDiskPOI
			, [MarshalAs(UnmanagedType.LPWStr)] string locName
			, [MarshalAs(UnmanagedType.LPWStr)] string locAddr
			, [MarshalAs(UnmanagedType.LPWStr)] string locPhone
			, [MarshalAs(UnmanagedType.LPWStr)] string locCity
			, [MarshalAs(UnmanagedType.LPWStr)] string locCounty
			, [MarshalAs(UnmanagedType.LPWStr)] string locPostal
			, [MarshalAs(UnmanagedType.LPWStr)] string locMisc
			);

		
		/// <summary>
		/// poiData is passed by value, unlike in MyPOI_InsertPlace, so any change the native side
		/// makes to it is not copied back.
		/// </summary>
		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int MyPOI_EditPlace(int lIndex, DiskPOI poiData
			, [MarshalAs(UnmanagedType.LPWStr)] string locName
			, [MarshalAs(UnmanagedType.LPWStr)] string locAddr
			, [MarshalAs(UnmanagedType.LPWStr)] string locPhone
			, [MarshalAs(UnmanagedType.LPWStr)] string locCity
			, [MarshalAs(UnmanagedType.LPWStr)] string locCounty
			, [MarshalAs(UnmanagedType.LPWStr)] string locPostal
			, [MarshalAs(UnmanagedType.LPWStr)] string locMisc
			);
		
		/// <summary>
		/// No buffer lengths are passed, so set each UTF-16 StringBuilder's capacity before the
		/// call to hold what the native side writes.
		/// </summary>
		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int MyPOI_GetPlace(int lIndex, ref DiskPOI locDiskPOI
			, [MarshalAs(UnmanagedType.LPWStr)]  StringBuilder Name
			, [MarshalAs(UnmanagedType.LPWStr)]  StringBuilder Addr
			, [MarshalAs(UnmanagedType.LPWStr)]  StringBuilder Phone
			, [MarshalAs(UnmanagedType.LPWStr)]  StringBuilder City
			, [MarshalAs(UnmanagedType.LPWStr)]  StringBuilder County
			, [MarshalAs(UnmanagedType.LPWStr)]  StringBuilder Postal
			, [MarshalAs(UnmanagedType.LPWStr)]  StringBuilder Misc);

		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int MyPOI_DeletePlace(int lIndex);

		// this is the official call to create
		// and fill a new set
		// call us with a unique name, and on 
		// successful return, we'll have
		// setID set to a valid number
		// once you have the setID,
		// you can call the other
		// functions to create categories and types to add.
		// You can call POI_CreateTypeInSet with no category,
		// and it will create a default cat internally
		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int POI_CreateSet( [MarshalAs(UnmanagedType.LPWStr)] string setName, ref uint setID );

		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int POI_CreateCatInSet( [MarshalAs(UnmanagedType.LPWStr)] string catName, [MarshalAs(UnmanagedType.LPWStr)] string imageName, uint setID, ref ushort CatID );

		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int POI_CreateTypeInSet( [MarshalAs(UnmanagedType.LPWStr)] string catName, [MarshalAs(UnmanagedType.LPWStr)] string imageName, uint setID, ushort catID, ref ushort TypeID );

		// we can then push items that fit into
		// the type set that we created for it
		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int POI_InsertIntoCustomSet( 
			uint setID,
			ref DiskPOI pDiskPOI 
			, [MarshalAs(UnmanagedType.LPWStr)] string locName
			, [MarshalAs(UnmanagedType.LPWStr)] string locAddr
			, [MarshalAs(UnmanagedType.LPWStr)] string locPhone
			, [MarshalAs(UnmanagedType.LPWStr)] string locCity
			, [MarshalAs(UnmanagedType.LPWStr)] string locCounty
			, [MarshalAs(UnmanagedType.LPWStr)] string locPostal
			, [MarshalAs(UnmanagedType.LPWStr)] string locMisc );

		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int POI_GetAllSetInfos( IntPtr pInfoList );

		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int POI_GetCustomSetCount();

		/// <summary>
		/// The signature returns newSetID, so a rename can yield a different ID. Callers holding
		/// the old setID should switch to the returned one.
		/// </summary>
		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int POI_RenameSet( [MarshalAs(UnmanagedType.LPWStr)] string setName, uint setID, ref uint newSetID );

		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int POI_DeleteSet( uint setID );

		/// <summary>
		/// Like POI_CreateSearchList this is cdecl, and it takes no capacity argument.
		/// POI_GetSearchListForSetIDCount reports numResults, which a caller can use to size
		/// pPOIFeatures first.
		/// </summary>
		[DllImport(_poiPath, CallingConvention=CallingConvention.Cdecl)]
		public static extern int POI_CreateSearchListForSetID( uint setID, IntPtr pPOIFeatures);

		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int POI_GetSearchListForSetIDCount( uint setID, ref uint numResults );

		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int POI_GetCustomSetTypeID( uint setID, ref ushort typeID );

		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int POI_SetCustomSetTypeID( uint setID, ushort typeID );

		/// <summary>
		/// The poiIndex written here is the index POI_RemovePOIFromCustomSet takes, together with
		/// the same SetID.
		/// </summary>
		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int POI_GetPOIIndexByName( [MarshalAs(UnmanagedType.LPWStr)] string poiName, ref uint poiIndex, uint SetID);

		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int POI_RemovePOIFromCustomSet(uint poiIndex, uint SetID);

		[DllImport(_poiPath, CallingConvention=CallingConvention.StdCall)]
		public static extern int POI_ModifyPlaceWithinSet( uint SetID, [MarshalAs(UnmanagedType.LPWStr)] string newName, [MarshalAs(UnmanagedType.LPWStr)] string Address, uint placeIndex);

		/// <summary>
		/// With no StructLayout, fields are sequential with default packing. Under the default ANSI
		/// character set, each ByValTStr string sits inline as SizeConst one-byte characters, null
		/// included.
		/// </summary>
		[Serializable]
		public struct POIDataStruct
		{   // to ultimately go into dll interop
			[MarshalAs(UnmanagedType.U4)] public uint    m_DiskID;
			[MarshalAs(UnmanagedType.U4)] public uint    m_SetID;
			[MarshalAs(UnmanagedType.I4)] public int     m_Grid;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=POI_GeneralLength)]  
			public string  m_PlaceName;
			[MarshalAs(UnmanagedType.U2)] public ushort  m_StateCode;
			[MarshalAs(UnmanagedType.I4)] public int     m_Type;
			[MarshalAs(UnmanagedType.I4)] public int     m_XPosition;
			[MarshalAs(UnmanagedType.I4)] public int     m_YPosition;
			[MarshalAs(UnmanagedType.I4)] public int     m_Justification;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=20 )] 
			public string  m_Phone;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=32 )] 
			public string  m_City;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=32 )] 
			public string  m_County;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=32 )] 
			public string  m_Source;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=50 ) ] 
			public string  m_Address;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=10 ) ] 
			public string  m_Zip;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=256 ) ] 
			public string  m_Miscellaneous;	
			[MarshalAs(UnmanagedType.U1)] public byte    m_Importance;
		} ;

		/// <summary>
		/// Members run 0 to 4 in order (v7a = 1, v7b = 2, v7d = 3, v8a = 4). PDF_CURRENT aliases
		/// PDF_v7d = 3, so the current format is not the highest value.
		/// </summary>
		public enum POIDataFormat
		{
			PDF_ERROR = 0,
			PDF_v7a,
			PDF_v7b,
			PDF_v7d,
			PDF_v8a,
			PDF_CURRENT = PDF_v7d
		};

		/// <summary>
		/// With default packing, m_Dist sits at 0, m_Longitude at 8, m_Latitude at 12 and m_TypeID
		/// at 16. The pointers then align to pointer size, at 20 on 32-bit and 24 on 64-bit, so the
		/// element size depends on process bitness (32 versus 48 bytes).
		/// </summary>
		[Serializable]
		[StructLayout(LayoutKind.Sequential)]
		public struct POISearchStruct
		{
			[MarshalAs(UnmanagedType.R8)]	public double	m_Dist;
			[MarshalAs(UnmanagedType.I4)]	public int		m_Longitude;
			[MarshalAs(UnmanagedType.I4)]	public int		m_Latitude;
			[MarshalAs(UnmanagedType.I2)]	public ushort	m_TypeID;
  
			/// <summary>
			/// These strings come back as raw pointers rather than marshaled strings, so reading
			/// them takes a Marshal.PtrToString call that matches the native encoding.
			/// </summary>
			public IntPtr	m_Name;
			public IntPtr	m_Address;
			public IntPtr	m_Phone;
		};

		// for backward compatibility
		[Serializable]
		[StructLayout(LayoutKind.Sequential)]
		public struct EltadorPOISearch
		{
			/// <summary>
			/// Field for field this matches POISearchStruct, so both describe the same native
			/// record, and a change to one layout needs the same change to the other.
			/// </summary>
			[MarshalAs(UnmanagedType.R8)]	public double	m_Dist;		// 8 bytes long
			[MarshalAs(UnmanagedType.I4)]	public int		m_Longitude;	// 4 bytes long
			[MarshalAs(UnmanagedType.I4)]	public int		m_Latitude;	// 4 bytes long
			[MarshalAs(UnmanagedType.I2)]	public ushort	m_TypeID;	// 2 byte long
			public IntPtr	m_Name;
			public IntPtr	m_Address;
			public IntPtr	m_Phone;
		};

		/// <summary>
		/// A managed result row for display and sorting; it holds no native layout.
		/// </summary>
		[Serializable]
		public struct POIMatch : IComparable
		{
			string name;
			string addr;
			int type;
			int lon, lat;
			/// <summary>
			/// Holds the distance times ten, so Dist and DisplayString divide by 10.0 and 57 shows
			/// as 5.7.
			/// </summary>
			int distX10;

			/// <summary>
			/// dist_ is stored as given, already in tenths, with no scaling here.
			/// </summary>
			public POIMatch(  string name_, string addr_, int type_, int lon_, int lat_, int dist_ )
			{
				name = name_;
				addr = addr_;
				type = type_;
				lon = lon_;
				lat = lat_;
				distX10 = dist_;
			}
			public string Name	{ get { return name; } }
			public string Address { get { return addr; } }
			public int	  Type { get { return type; } }
			public int    X	 { get { return lon; } }
			public int    Y	 { get { return lat; } }
			public string Dist { get  { return String.Format("{0:0.0}", distX10 / 10.0) ; } }
			/// <summary>
			/// Prints Type, two spaces, Name left-aligned and padded to 32 characters, two spaces,
			/// then the distance right-aligned in 4 columns with one decimal. For example, type 3,
			/// Cafe and 57 end in " 5.7".
			/// </summary>
			public string DisplayString { get { return String.Format("{0}  {1,-32}  {2,4:0.0}", Type, Name, (distX10 / 10.0) ); } }
			/// <summary>
			/// Builds eight pipe-separated fields with four empty ones between Address and the
			/// coordinates, for example Cafe|Main St|||||120|45.
			/// </summary>
			public string ValueString { get { return String.Format("{0}|{1}|||||{2}|{3}", Name, Address, X, Y ); } }
			/// <summary>
			/// Orders by Name using culture-aware string comparison, and any non-POIMatch object
			/// compares as equal (0). A default POIMatch has a null Name, which makes this throw
			/// NullReferenceException.
			/// </summary>
			public int CompareTo(object obj) 
			{
				if( obj is POIMatch)
				{
					return Name.CompareTo( ((POIMatch)obj).Name ); 
				}
				return 0;
			}
		} // POIMatch

		/// <summary>
		/// InvalidSets = -1, then AllSets = 0, StandardSets = 1 and UserSets = 2.
		/// </summary>
		public enum POISetGroup { InvalidSets = -1, AllSets, StandardSets, UserSets };

		/// <summary>
		/// The enums marshal as 4-byte values and the three flags as single bytes (U1), not the
		/// default 4-byte BOOL. Both set name strings are inline 256-character ANSI buffers.
		/// </summary>
		[Serializable]
		public struct POISetInfoStruct
		{
			[MarshalAs(UnmanagedType.U4)]  
			public POIDataFormat dataFormat;
			[MarshalAs(UnmanagedType.U4)]  
			public POISetGroup group;
			[MarshalAs(UnmanagedType.U1)]  
			public bool bWriteable;
			[MarshalAs(UnmanagedType.U1)]
			public bool bEncrypted;
			[MarshalAs(UnmanagedType.U1)]
			public bool bDefaultUserSet;	// not to be exported to UI
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=POI_GeneralLength)] 
			public string updateSource;
			[MarshalAs(UnmanagedType.I2)]
			public ushort updateTypeID;
			[MarshalAs(UnmanagedType.I4)]
			public uint setOptions; // internal options, not for general consumption
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=POI_GeneralLength)] 
			public string  setName;
			[MarshalAs(UnmanagedType.I4)]  
			public uint  setID;			
		};

		/// <summary>
		/// Orders set infos by ascending setID, so IDs 3 and 7 give -1. Both arguments are unboxed,
		/// so a different type throws InvalidCastException and null throws NullReferenceException.
		/// </summary>
		public class POISetInfoStructComparer : IComparer  {

			public int Compare( Object x, Object y )  
			{
				if( ((POISetInfoStruct)x).setID < ((POISetInfoStruct)y).setID )
				{
					return -1;
				}
				else if( ((POISetInfoStruct)x).setID == ((POISetInfoStruct)y).setID )
				{
					return 0;
				}
				else if( ((POISetInfoStruct)x).setID > ((POISetInfoStruct)y).setID )
				{
					return 1;
				}
				return 0;
			}
		}
		/// <summary>
		/// Pack=1 removes padding, so the marshaled size is the sum of the fields: 2 + 2 + 30 + 30
		/// + 4 + 4 + 1 + 1 + 2 = 76 bytes. Each name is 30 one-byte ANSI characters, null included.
		/// </summary>
		[Serializable]
		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct POITypeStruct
		{
			[MarshalAs(UnmanagedType.U2)] public ushort    typeID;
			[MarshalAs(UnmanagedType.U2)] public ushort    catID;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=30)] 
			public string  typeName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=30)] 
			public string  typeImageName;
			[MarshalAs(UnmanagedType.U4)] public uint    numPOIsInType;
			[MarshalAs(UnmanagedType.U4)] public uint    typeOptions;
			[MarshalAs(UnmanagedType.U1)] public byte    maxZoomLevel;
			[MarshalAs(UnmanagedType.U1)] public byte    importance;
			/// <summary>
			/// This field is private, so it can't be set from outside; it fills the last two bytes
			/// of the 76-byte record.
			/// </summary>
			[MarshalAs(UnmanagedType.U2)] ushort UNUSED;
		};

		/// <summary>
		/// Pairs a category name with its ID and sorts by name.
		/// </summary>
		[Serializable]
		public struct POICategory : IComparable	
		{
			string name;
			int id;

			public POICategory( string name_, int id_ )
			{
				name = name_;
				id = id_;
			}
			public string Name	{ get { return name; } }
			public int ID { get { return id; } }
			/// <summary>
			/// Compares names using culture-aware comparison. The cast throws InvalidCastException
			/// for any object that isn't a POICategory.
			/// </summary>
			public int CompareTo(object obj) 
			{
				return name.CompareTo( ((POICategory)obj).name );
			}
		}
	}
}
