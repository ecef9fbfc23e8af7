/*
 * Defines managed mirrors of native records and P/Invoke entry points for three native libraries:
 * stopmgr.dll, grid.dll and mouse.dll. StopInfo uses sequential layout with fixed-size Unicode
 * strings and fixed-length arrays, so its memory image matches what the stopmgr.dll functions in
 * Stop read or fill when it is passed by ref. Its display properties build UI text from the same
 * fields. Calling conventions differ per import, StdCall for some and Cdecl for others, and each
 * must match the native export. StateCountryItem sorts by abbreviation, and LLPoint is a plain
 * sequential pair of ints.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace ELTADOR.Interop
{
	[Serializable]
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct StopInfo
	{
		/// <summary>
		/// Each SizeConst counts UTF-16 characters, including the terminator the marshaler writes,
		/// so a 300-character name reaches native code cut to 255 characters.
		/// </summary>
		public const int SI_NameLength = 256;
		public const int SI_AddressLength = 64;
		public const int SI_CityLength = 32;
		public const int SI_StateLength = 4;
		public const int SI_ZipLength = 12;
		public const int SI_JurisLength = 32;

		public const byte SI_CodeNormal = 1;
		public const byte SI_CodeHome = 2;
		public const byte SI_CodeWork = 3;
		public const byte SI_CodeLoc1 = 4;
		public const byte SI_CodeLoc2 = 5;

		/// <summary>
		/// The values act as bit flags: TwoWay (3) equals OneWayAB (1) OR OneWayBA (2).
		/// </summary>
		public const ushort OneWayAB = 1;
		public const ushort OneWayBA = 2;
		public const ushort TwoWay = 3;

		/// <summary>
		/// Sets the length of the four parallel arrays below, so index i of m_Grids, m_Links,
		/// m_Distances and m_Percents describes one entry. m_RegnAbbv gets 4-1 = 3 bytes.
		/// </summary>
		public const int SI_NumCleanups = 4;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=SI_NameLength)]
		public String m_Name;					//place name (or name of stop if poi (m_Type != 0xffff))
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=SI_AddressLength)]
		public String m_Address;				//street address
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=SI_CityLength)]
		public String m_City;					//city
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=SI_StateLength)]
		public String m_State;					//state
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=SI_JurisLength)]
		public String m_Juris;					//county
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=SI_ZipLength)]
		public String m_Zip;					//zip-code

		[MarshalAs(UnmanagedType.I4)]
		public int m_Longitude;					//longitude (*10,000) - when sent to stopmgr must be xxx.xxxxx (must be 10 characters long!)
		[MarshalAs(UnmanagedType.I4)]
		public int m_Latitude;					//latitude (*10,000) - when sent to stopmgr must be xxx.xxxxx (must be 10 chars long!)

		[MarshalAs(UnmanagedType.I4)]
		public int m_Version;					//stored as xxyy, where xx is the major, yy is the minor version of the stopmgr structure
		/// <summary>
		/// When the struct is marshaled, each ByValArray must hold exactly its SizeConst elements.
		/// Neither Initialize nor Reset allocates these arrays.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=SI_NumCleanups)]
		public int[] m_Grids;					//up to 4 grid cells at this point
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=SI_NumCleanups)]
		public int[] m_Links;					//what link is associated with the grid cells
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=SI_NumCleanups)]
		public int[] m_Distances;				//how far from the exact stop coords is the link
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=SI_NumCleanups)]
		public ushort[] m_Percents;				//percentage along the link the stop is

		public byte m_Direction;				//direction of travel allowed at this stop (see those constants above)
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=SI_NumCleanups-1)]
		public byte[] m_RegnAbbv;				//abbreviation of region that contains this stop
		public byte m_Code;						//place this stop was added.  used for sorting (home < account order < work).

		public ushort m_Glyph;					//glyph number for display if m_Type is not 0xffff (poi)
		public ushort m_Type;					//type of stop (restaurant, gas, etc.) (for pois only)
		public byte m_Size;						//size when displayed
		public byte m_Show;						//if show icons is on, should this record (if poi) be shown?

		public ushort m_Sequence;				//sequence number to sort lists

		/// <summary>
		/// Sets only version, code, show flag and direction, leaving every other field as it was.
		/// On a default struct, the strings and arrays stay null.
		/// </summary>
		public void Initialize()
		{
			m_Version = 2;
			m_Code = SI_CodeNormal;
			m_Show = SI_CodeNormal;
			m_Direction = (byte)TwoWay;
		}

		/// <summary>
		/// Runs Initialize first, then blanks the text, coordinate and display fields. The four
		/// cleanup arrays, m_RegnAbbv and m_Sequence's sibling byte fields beyond m_Size are not
		/// touched.
		/// </summary>
		public void Reset()
		{
			Initialize();

			m_Name = String.Empty;
			m_Address = String.Empty;
			m_City = String.Empty;
			m_State = String.Empty;
			m_Zip = String.Empty;
			m_Juris = String.Empty;
			m_Latitude = 0;
			m_Longitude= 0;
			m_Glyph = 0;
			m_Type = 0;
			m_Size = 0;
			m_Sequence = 0;
		}

		/// <summary>
		/// Joins the fields as "Name: Address, City, State Zip". With Name "Depot", Address "1 Main
		/// St", City "Springfield", State "IL" and Zip "62701", the result is "Depot: 1 Main St,
		/// Springfield, IL 62701". With no zip, Juris follows instead, as in ", Sangamon".
		/// </summary>
		public String DisplayString
		{
			get
			{
				StringBuilder sb = new StringBuilder(SI_NameLength);

				sb.Append(m_Name);
				// A null or empty m_Name appends nothing, so the ": " separator is skipped.
				if (0 < sb.Length)
				{
					sb.Append(": ");
				}
				sb.Append(m_Address);
				if (m_Address != null && 0 < m_Address.Length)
				{
					sb.Append(", ");
				}
				sb.Append(m_City);
				// A null m_City suppresses the state here and also in the zip branch below, so the
				// state never appears.
				if (m_City != null && 0 < m_City.Length)
				{
					sb.Append(", ");
					sb.Append(m_State);
				}
				if (m_Zip != null && 0 < m_Zip.Length)
				{
					sb.Append(" ");
					sb.Append(m_Zip);
					// The state is moved after the zip only when the city is an empty string, not
					// when it is null.
					if (m_City != null && m_City.Length == 0)
					{
						sb.Append(", ");
						sb.Append(m_State);
					}
				} 
				else if (m_Juris != null && 0 < m_Juris.Length)
				{
					sb.Append(", ");
					sb.Append(m_Juris);
				}

				return sb.ToString();
			}
		}

		/// <summary>
		/// Reverses the order to "State, City, Address: Name" and ignores Zip and Juris. The sample
		/// stop gives "IL, Springfield, 1 Main St: Depot". An empty state with a city present makes
		/// the result start with ", ".
		/// </summary>
		public String DisplayStringRTL
		{
			get
			{
				StringBuilder sb = new StringBuilder(SI_NameLength);

				sb.Append(m_State);
				if (m_City != null && 0 < m_City.Length)
				{
					sb.Append(", ");
					sb.Append(m_City);
				}
				if (m_Address != null && 0 < m_Address.Length)
				{
					sb.Append(", ");
					sb.Append(m_Address);
				}
				// The ": " is added only when something precedes it and a name follows.
				if (0 < sb.Length && m_Name != null && 0 < m_Name.Length)
				{
					sb.Append(": ");
				}
				sb.Append(m_Name);
				return sb.ToString();
			}
		}

		/// <summary>
		/// Writes eight pipe-separated fields with null strings as empty and coordinates as their
		/// raw scaled integers, for example "Depot|1 Main St|Springfield|IL|62701||-896500|398000".
		/// </summary>
		public String ValueString
		{
			get
			{
				return String.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}", 
					m_Name, m_Address, m_City, m_State, m_Zip, m_Juris, m_Longitude, m_Latitude);
			}
		}
	}

	/// <summary>
	/// All stopmgr.dll imports use StdCall. StopInfo goes by ref, so native code reads and writes
	/// the caller's struct in place.
	/// </summary>
	public class Stop
	{
		[DllImport(_stopMgrPath, CallingConvention = CallingConvention.StdCall)]
		public static extern void Stop_Reset(ref StopInfo pStop);

		/// <summary>
		/// The StringBuilder is marshaled as a buffer of its current capacity, and no size is
		/// passed, so callers must set a capacity large enough for the native output.
		/// </summary>
		[DllImport(_stopMgrPath, CallingConvention = CallingConvention.StdCall)]
		public static extern void Stop_BuildName(ref StopInfo pStop, StringBuilder pName, int iLongName, StateFormat stateFormat);

		[DllImport(_stopMgrPath, CallingConvention = CallingConvention.StdCall)]
		public static extern void Stop_BuildDisplayName(ref StopInfo pStop, StringBuilder pName);

		[DllImport(_stopMgrPath, CallingConvention = CallingConvention.StdCall)]
		public static extern UInt32 StopList_Count(EStopListType listType);

		[DllImport(_stopMgrPath, CallingConvention = CallingConvention.StdCall)]
		public static extern int StopList_GetByIndex(EStopListType listType, UInt32 index, ref StopInfo pStop);

		/// <summary>
		/// On success the index is returned through the ref parameter. The int result is the native
		/// status.
		/// </summary>
		[DllImport(_stopMgrPath, CallingConvention = CallingConvention.StdCall)]
		public static extern int StopList_GetIndexOfCode(EStopListType listType, Int32 code, ref UInt32 index);

		[DllImport(_stopMgrPath, CallingConvention = CallingConvention.StdCall)]
		public static extern int StopList_Add(EStopListType listType, ref StopInfo pStop);

		[DllImport(_stopMgrPath, CallingConvention = CallingConvention.StdCall)]
		public static extern void StopList_Delete(EStopListType listType, UInt32 index);

		[DllImport(_stopMgrPath, CallingConvention = CallingConvention.StdCall)]
		public static extern void StopList_DeleteAll(EStopListType listType);

		[DllImport(_stopMgrPath, CallingConvention = CallingConvention.StdCall)]
		public static extern void StopList_Use(EStopListType listType, UInt32 index);

		[DllImport(_stopMgrPath, CallingConvention=CallingConvention.StdCall)]
		public static extern void StopList_SetCode(EStopListType listType, UInt32 lIndex, UInt16 lCode);

		/// <summary>
		/// Marshaled as its int value, 0 through 3, into Stop_BuildName's stateFormat.
		/// </summary>
		public enum StateFormat
		{
			STATE_NONE = 0,
			STATE_ABBREV,
			STATE_FULL,
			STATE_ABBREV_AND_CTY
		}

		protected const string _stopMgrPath = "stopmgr.dll";
	}

	/// <summary>
	/// Grid_SetRegionAnds is StdCall, while the other three imports are Cdecl.
	/// </summary>
	public class Grid
	{
		[DllImport(_gridPath, EntryPoint="Grid_SetRegionAnds", CallingConvention=CallingConvention.StdCall)]
		public static extern void Grid_SetRegionAnds(uint regionAnd);
		[DllImport(_gridPath, EntryPoint="Grid_CoordsToGridID", CallingConvention=CallingConvention.Cdecl)]
		public static extern int Grid_CoordsToGridID(int lat, int lon);
		[DllImport(_gridPath, EntryPoint="Grid_CountAreaGrids", CallingConvention=CallingConvention.Cdecl)]
		public static extern int Grid_CountAreaGrids(Int32 gridID);
		/// <summary>
		/// An Int32[] is blittable, so it is pinned and native writes land directly in the managed
		/// array. lSize passes its length, which Grid_CountAreaGrids can size.
		/// </summary>
		[DllImport(_gridPath, EntryPoint="Grid_CopyAreaGrids", CallingConvention=CallingConvention.Cdecl)]
		public static extern void Grid_CopyAreaGrids(Int32 gridID, Int32[] pGridIDs, Int32 lSize);
		
		private const string _gridPath = "grid.dll";
	}

	[Serializable]
	public struct StateCountryItem : IComparable
	{
		private string _name;
		private string _abbrev;

		public string Name
		{
			get { return _name; }
			set	{_name = value;}
		}

		public string Abbrev
		{
			get { return _abbrev; }
			set	{_abbrev = value;}
		}

		/// <summary>
		/// Leaves the abbreviation empty, so ToString returns the name alone and all such items
		/// compare equal.
		/// </summary>
		public StateCountryItem(string select)
			: this(select, string.Empty)
		{
			
		}

		public StateCountryItem(string name, string abbr)
		{
			_name = name;
			_abbrev = abbr;
		}

		public override string ToString()
		{
			// On default(StateCountryItem), _abbrev is null, so this throws
			// NullReferenceException.
			if (_abbrev.Length > 0)
			{
				return string.Format("{0} - {1}", _abbrev, _name);
			}
			else
			{
				return _name;
			}
		}

		#region IComparable Members
	
		/// <summary>
		/// Orders items by Abbrev alone, using culture-sensitive string comparison. A null argument
		/// or any other type throws InvalidCastException.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is StateCountryItem)
			{
				StateCountryItem item = (StateCountryItem) obj;
				return Abbrev.CompareTo(item.Abbrev);
			}
			else
			{
				throw new System.InvalidCastException("Not a valid StateCountryItem object.");
			}
		}

		#endregion
	}

	public class Mouse
	{
		/// <summary>
		/// The values run consecutively from MM_DEFAULT = 0 to MM_SELECT_CIRCLE = 19 and are passed
		/// to native code as integers.
		/// </summary>
		public enum EMouseMode
		{
			MM_DEFAULT = 0,
			MM_PICK_STOPS,
			MM_LABEL_CITIES,
			MM_LABEL_ROADS,
			MM_FAVOR_ROADS,
			MM_AVOID_ROADS,
			MM_TOGGLE_OVERRIDES,
			MM_TOGGLE_PERMITS,
			MM_PICK_STOPS_ZOOM_IN,
			MM_EDIT_STREETS,
			MM_ADD_PLACES,
			MM_SELECT_RECT,
			MM_DRAG_MAP,
			MM_ADD_MEMO,
			MM_ADD_PCMNODE,
			MM_ADD_PCMPOINT,
			MM_EDIT_PHOTO,
			MM_CURSOR,
			MM_DISABLED,
			MM_SELECT_CIRCLE
		};

		[DllImport(_mousePath, EntryPoint="Mouse_SetMode", CallingConvention=CallingConvention.StdCall)]
		public static extern int Mouse_SetMode(uint mapID, EMouseMode mode);
		/// <summary>
		/// The current mode is written into the ref int. Cast it to EMouseMode to compare.
		/// </summary>
		[DllImport(_mousePath, EntryPoint="Mouse_GetMode", CallingConvention=CallingConvention.StdCall)]
		public static extern int Mouse_GetMode(uint mapID, ref int mode);
		/// <summary>
		/// This import alone in Mouse uses Cdecl.
		/// </summary>
		[DllImport(_mousePath, EntryPoint="Mouse_SetCallback2", CallingConvention=CallingConvention.Cdecl)]
		public static extern void Mouse_SetCallback2(FPTRMapCallback cb);
		[DllImport(_mousePath, EntryPoint="Mouse_Init", CallingConvention=CallingConvention.StdCall)]
		public static extern void Mouse_Init();
		[DllImport(_mousePath, EntryPoint="Mouse_Cleanup", CallingConvention=CallingConvention.StdCall)]
		public static extern void Mouse_Cleanup();
		[DllImport(_mousePath, EntryPoint="Mouse_SetLinkSetID", CallingConvention=CallingConvention.StdCall)]
		public static extern void Mouse_SetLinkSetID(int linkSetID);
		private const string _mousePath = "mouse.dll";
	}

	/// <summary>
	/// Blittable with two 4-byte ints in declared order, 8 bytes in all, so it can be passed to
	/// native code without conversion.
	/// </summary>
	[Serializable, StructLayout(LayoutKind.Sequential)]
	public struct LLPoint {
		public int x;
		public int y;

		public LLPoint(int x_, int y_) {
			x = x_;
			y = y_;
		}
	}
}
