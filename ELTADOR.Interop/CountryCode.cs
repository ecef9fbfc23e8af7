/*
 * Declares enums, marshaling structs and cdecl callback delegate types that the native-call
 * wrappers in this namespace share. The native side reads the integer values of the enums and the
 * field order, sizes and packing of the structs. Renaming a member is harmless, but renumbering or
 * reordering one changes what native code sees.
 */
using System;
using System.Runtime.InteropServices;

namespace ELTADOR.Interop
{

	/// <summary>
	/// Members after INC_PROG_METER take implicit consecutive values, SET_NUM_STEPS = 1 through
	/// CANCEL_OPERATION = 12. Inserting a member anywhere but the end shifts every later value.
	/// </summary>
	public enum Callback { INC_PROG_METER = 0 , 
		SET_NUM_STEPS , 
		DECREMENT_NUM_STEPS , 
		SET_MESSAGE_LINE1 ,
		SET_MESSAGE_LINE2 ,
		SET_MESSAGE_LINE3 ,
		IS_CANCELLED ,
		INCREMENT_NUM_STEPS ,
		RESET_POSITION,
		SET_VALUE_1,
		SET_VALUE_2,
		USER_PROMPT,
		CANCEL_OPERATION,
		/// <summary>
		/// These five names are aliases for existing values: StepIt = 0, SendSteps = 1,
		/// CheckCancellation = 6, ResetPosition = 8 and SetPosition = 9. Since two names share each
		/// value, ToString may return either one.
		/// </summary>
		StepIt = INC_PROG_METER,
		SendSteps = SET_NUM_STEPS,
		CheckCancellation = IS_CANCELLED,
		ResetPosition = RESET_POSITION,
		SetPosition = SET_VALUE_1
	};

	/// <summary>
	/// Values are explicit and sparse, so casting an unlisted integer still succeeds and gives an
	/// unnamed value; Enum.IsDefined checks for that. UNKNOWN = 0 is also default(CountryCode).
	/// </summary>
	public enum CountryCode {
		UNKNOWN        =    0,
		ALBANIA        =    2,
		ANDORRA        =    5,
		AUSTRALIA       =  12,
		AUSTRIA        =   13,
		BAHRAIN     =      16,
		BELGIUM     =      19,
		BELIZE      =      20,
		BELARUS      =     21,
		BERMUDA      =     23,
		BOSNIAHERZEG   =   26,
		BRAZIL        =    28,
		BRUNEI       =     30,
		BULGARIA      =    31,
		BURMA      =       33,
		CAMBODIA      =    35,
		CANADA      =      37,
		CROATIA      =     51,
		CZECHREPUBLIC =    54,
		DENMARK      =     55,
		EGYPT      =       61,
		ESTONIA      =     65,
		FINLAND      =     70,
		FRANCE      =      71,
		GERMANY     =      78,
		GIBRALTAR    =     80,
		GREECE      =      81,
		GREENLAND     =    82,
		HONGKONG     =     92,
		HUNGARY     =      93,
		ICELAND      =     94,
		INDONESIA    =     96,
		IRELAND     =      99,
		ITALY      =       102,
		KHAZAKHSTAN =      107,
		KIRGHIZIA  =       109,
		KUWAIT    =        113,
		LAOPEOPLES=        115,
		LATVIA    =        116,
		LIECHTENSTEIN=     121,
		LITHUANIA=         122,
		LUXEMBOURG=        123,
		MACEDONIA=         125,
		MALAYSIA=          128,
		MALTA=             131,
		MEXICO=            137,
		MOLDAVIA=          140,
		MONACO=            141,
		MONTENEGRO =       143,
		MOROCCO=           145,
		NETHERLANDS=       151,
		NEWZEALAND  =      154,
		NORWAY     =       161,
		OMAN       =       162,
		POLAND     =       172,
		PORTUGAL   =       173,
		PUERTORICO =       174,
		QATAR      =       175,
		ROMANIA      =     178,
		RUSSIA     =       179,
		SANMARINO =        186,
		SAUDIARABIA=       188,
		SINGAPORE=         192,
		SLOVAKIA=          193,
		SLOVENIA=          194,
		SOUTHAFRICA=       197,
		SPAIN     =        198,
		SWEDEN     =       204,
		SWITZERLAND=       205,
		TAIWAN     =       207,
		TAJIKISTAN =       208,
		THAILAND    =      210,
		TURKEY     =       216,
		UKRAINE    =       221,
		UAE        =       222,
		UK         =       223,
		US         =       224,
		UZBEKISTAN=        227,
		VATICANCITY=	   229,
		VIETNAM =          231,
		SERBIA  =          237
	};
	/// <summary>
	/// Numbering starts at 1 (EU_NT = 1 up to AF_NT = 7), so an uninitialized DataSource holds 0,
	/// which has no name.
	/// </summary>
	public enum DataSource {EU_NT = 1, EU_TA, NA_ELTADOR, NA_NT, AU_NT, ME_TA, AF_NT};

	/// <summary>
	/// With no StructLayout the struct is sequential with default packing. Its fields total 25
	/// bytes, and alignment rounds that up to 28 when marshaled.
	/// </summary>
	[Serializable] 
	public struct DiskPOI
	{   // to ultimately go into dll interop
		[MarshalAs(UnmanagedType.I4)] public int  m_Grid;
		[MarshalAs(UnmanagedType.I4)] public int  m_Longitude;
		[MarshalAs(UnmanagedType.I4)] public int  m_Latitude;
		[MarshalAs(UnmanagedType.U4)] public uint  m_NameOffset;		// if it is a custom POI, this is actually the set ID
		[MarshalAs(UnmanagedType.U4)] public uint  m_FeatureIndex;	// if it's a custom POI, this is actually the place index within the set
		[MarshalAs(UnmanagedType.U2)] public ushort  m_JurisCode;
		[MarshalAs(UnmanagedType.U2)] public ushort  m_Type;
		[MarshalAs(UnmanagedType.U1)] public byte  m_Importance ;
	}


	[Serializable]
		[StructLayout(LayoutKind.Sequential, Pack=1)]	// important to get rid of automatic padding
	public struct DrawerInfo
	{
		[MarshalAs(UnmanagedType.U4)]	public uint		drawerID;
		/// <summary>
		/// A bool field with no MarshalAs marshals as a 4-byte Win32 BOOL, not one byte, and that
		/// counts in the packed layout.
		/// </summary>
		public bool		visible;
		/// <summary>
		/// The names are fixed-size inline arrays of 32 and 64 elements held inside the struct, not
		/// pointers.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=32)]	public char [] drawerName;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=64)]	public char [] displayName;
	};

	public enum EStopListType
	{

		SLT_History = 0,

		SLT_Favorites

	};

	/// <summary>
	/// Native code keeps only a function pointer, so the delegate object must stay referenced for
	/// as long as native code may call it. Otherwise the garbage collector can reclaim it.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] public unsafe delegate int FPTRMsgCallback(byte* pbytes, uint size);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int FPTRCommCallback	(int  status, int connID);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate int FPTRProgessCallback	(IntPtr fVal, IntPtr val, String msg );
	// delegate for async draw
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)] public delegate void FPTRMapCallback	(UInt32 mapID, int mouseMode, UInt32 msg, int x, int y, IntPtr pVoid, String pText, UInt32 uValue);
	/// <summary>
	/// Side values are distinct bits, so they combine with OR: rs_Left | rs_Top = 5, and rs_Center
	/// = 0 means no bit. The enum lacks [Flags], so ToString prints a combination as a number.
	/// </summary>
	public enum LLRectSide {rs_Center = 0, rs_Left = 1, rs_Right = 2, rs_Top = 4, rs_Bottom = 8 };

}
