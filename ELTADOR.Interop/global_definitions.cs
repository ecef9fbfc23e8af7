/*
 * Declares the managed side of a native mapping library loaded from map.dll. A static Map class
 * holds flag and code constants, structures whose field order sets the memory layout the native
 * functions read and write, and P/Invoke declarations that each return an int. Map_Create or
 * Map_CreateWindowlessMap writes a uint map ID through a ref parameter, and nearly every other
 * import takes that ID as its first argument. Three hand-written wrappers move arrays through
 * HGlobal blocks, and each frees its blocks before returning.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ELTADOR.Interop
{
	// ELTADOR interop - Definitions
	public class Map
	{
        /// <summary>
        /// Every DllImport in the class names this library. Because it is a const with no
        /// directory, the operating system's usual DLL search decides which map.dll is loaded.
        /// </summary>
        protected const string _mapPath = "map.dll";
        /// <summary>
        /// The RS_ values are powers of two from 1 to 16, so they can be ORed into one mask.
        /// RS_VISIBLE and RS_POINT both equal 1. Unlike the other constants, these are plain static
        /// fields, so any code can reassign them at run time.
        /// </summary>
        public static int RS_VISIBLE = 1;
        public static int RS_POINT = 1;
        public static int RS_NAME = 2;
        public static int RS_NUMBER = 4;
        public static int RS_BITMAP = 8;
        public static int RS_HIDEORIGIN = 16;

        /// <summary>
        /// The MIT_ codes count up from 0 instead of being bits, so they cannot be combined. For
        /// example, 3 is both MIT_BACKGROUND_LIVE and 1|2.
        /// </summary>
        public const int MIT_FULL                    = 0;
        public const int MIT_BACKGROUND              = 1;
        public const int MIT_GPSPOSITION             = 2;
        public const int MIT_BACKGROUND_LIVE         = 3;
        public const int MIT_POINTS                  = 4;

        /// <summary>
        /// The MIF_ codes are sequential from 0 to 3, and MIF_NONE is 0.
        /// </summary>
        public const int MIF_NONE                     = 0;
        public const int MIF_BMP                      = 1;
        public const int MIF_GIF                      = 2;
        public const int MIF_PNG                      = 3;

        /// <summary>
        /// The pan directions are single bits 16, 32, 64 and 128, clear of the low four bits. Their
        /// int type matches the direction parameter of Map_Pan.
        /// </summary>
        public const int PanUp                       = 16;
        public const int PanDown                     = 32;
        public const int PanRight                    = 64;
        public const int PanLeft                     = 128;

        /// <summary>
        /// Each MF_ value is one distinct bit, from bit 0 through bit 25. All are positive, so each
        /// fits unchanged in the uint mask and flags of Map_SetMapFeatures and Map_GetMapFeatures
        /// once cast.
        /// </summary>
        public const int MF_ROADS                    = 0x00000001;
        public const int MF_ROAD_LABELS              = 0x00000002;
        public const int MF_ROAD_SHIELDS             = 0x00000004;
        public const int MF_ROUTE                    = 0x00000008;
        public const int MF_CITIES                   = 0x00000010;
        public const int MF_RAILROADS                = 0x00000020;
        public const int MF_STATE_BOUNDS             = 0x00000040;
        public const int MF_COUNTY_BOUNDS            = 0x00000080;
        public const int MF_URBAN                    = 0x00000100;
        public const int MF_PARKS                    = 0x00000200;
        public const int MF_MILITARY                 = 0x00000400;
        public const int MF_WATER                    = 0x00000800;
        public const int MF_POIS                     = 0x00001000;
        public const int MF_TURNS                    = 0x00002000;
        public const int MF_AIRPORTS                 = 0x00004000;
        public const int MF_MEMOS                    = 0x00008000;
        public const int MF_STOP                     = 0x00010000;
        public const int MF_TRUCK_RESTRICT           = 0x00020000;
        public const int MF_ROUTE_ARROW              = 0x00040000;
        public const int MF_POIS_STD                 = 0x00080000;
        public const int MF_POIS_CUST                = 0x00100000;
        public const int MF_AVOID_FAVOR              = 0x00200000;
        public const int MF_ISLANDS                  = 0x00400000;
        public const int MF_LATTICE                  = 0x00800000;
        public const int MF_DISTMARKER               = 0x01000000;
        public const int MF_POIS_SAFETY_CAM          = 0x02000000;

        /// <summary>
        /// 0x00181000 is MF_POIS (0x1000) | MF_POIS_STD (0x80000) | MF_POIS_CUST (0x100000), which
        /// is 0x1000 + 0x80000 + 0x100000.
        /// </summary>
        public const int MF_ALL_POIS                 = 0x00181000;
        /// <summary>
        /// 0x00404FE0 is MF_ISLANDS (0x400000) | MF_AIRPORTS (0x4000) | 0xFE0. The 0xFE0 part is
        /// the seven bits MF_RAILROADS, MF_STATE_BOUNDS, MF_COUNTY_BOUNDS, MF_URBAN, MF_PARKS,
        /// MF_MILITARY and MF_WATER.
        /// </summary>
        public const int MF_ALL_POLYGONS             = 0x00404FE0;

        /// <summary>
        /// DU_ codes are plain ints, the same type as the units parameter of Map_SetDistanceUnits
        /// and Map_GetDistanceUnits.
        /// </summary>
        public const int DU_MILES                    = 0;
        public const int DU_KMS                      = 1;

		/// <summary>
		/// The shape codes are bytes, the same type as the shapeType fields in ShapeInfo, PinInfo
		/// and PinInfoSimple.
		/// </summary>
		public const byte SHAPETYPE_LINE				= (byte)0;
		public const byte SHAPETYPE_CIRCLE				= (byte)1;
		public const byte SHAPETYPE_RECT				= (byte)2;
		public const byte SHAPETYPE_BITMAP				= (byte)3;

		/// <summary>
		/// The pen codes are bytes, the same type as StyleInfo.penType.
		/// </summary>
		public const byte PEN_SOLID						= (byte)0;
		public const byte PEN_DASHED					= (byte)1;
		public const byte PEN_DOTTED					= (byte)2;

		/// <summary>
		/// The brush codes are bytes, the same type as StyleInfo.brushType.
		/// </summary>
		public const byte BRUSH_SOLID					= (byte)0;
		public const byte BRUSH_TRANSPARENT				= (byte)1;

        /// <summary>
        /// These style codes run sequentially from 0 to 5 as bytes, so they are single choices and
        /// not combinable bits.
        /// </summary>
        public const byte ELTADOR_STYLE_HOLLOW              = (byte)0;
        public const byte ELTADOR_STYLE_SOLID               = (byte)1;
        public const byte ELTADOR_STYLE_DASHED              = (byte)2;
        public const byte ELTADOR_STYLE_ENDCAPFLAT          = (byte)3;
        public const byte ELTADOR_STYLE_GRADIENT_HORZ       = (byte)4;
        public const byte ELTADOR_STYLE_GRADIENT_VERT       = (byte)5;

		/// <summary>
		/// The legend corner codes are ints from 0 to 3.
		/// </summary>
		public const int LEGPOS_UPPERLEFT				= 0;
		public const int LEGPOS_UPPERRIGHT				= 1;
		public const int LEGPOS_LOWERLEFT				= 2;
		public const int LEGPOS_LOWERRIGHT				= 3;

		/// <summary>
		/// The position codes are bytes from 0 to 3.
		/// </summary>
		public const byte POSITION_BOTTOM				= (byte)0;
		public const byte POSITION_TOP					= (byte)1;
		public const byte POSITION_LEFT					= (byte)2;
		public const byte POSITION_RIGHT				= (byte)3;

        /// <summary>
        /// The alignment codes are ushorts from 0 to 4. PointInfo's constructor sets bitmapAlign to
        /// 0, which is the value of ELTADOR_BA_CENTER.
        /// </summary>
        public const ushort ELTADOR_BA_CENTER               = (UInt16)0;
        public const ushort ELTADOR_BA_TOPLEFT              = (UInt16)1;
        public const ushort ELTADOR_BA_TOPRIGHT             = (UInt16)2;
        public const ushort ELTADOR_BA_BOTTOMLEFT           = (UInt16)3;
        public const ushort ELTADOR_BA_BOTTOMRIGHT          = (UInt16)4;

	#region Structure
    /// <summary>
    /// Four byte fields in sequential layout, so the marshalled value is four bytes in r, g, b, a
    /// order.
    /// </summary>
    [Serializable()]public struct Color
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        /// <summary>
        /// Alpha is not a parameter; the constructor always stores 0 in a.
        /// </summary>
        public Color(byte r_, byte g_, byte b_)
        {
            this.r = r_;
            this.g = g_;
            this.b = b_;
            a = 0;
        }

        /// <summary>
        /// Overwrites all four channels in place, so any alpha set earlier on this value goes back
        /// to 0. Called on a copy of the struct, it changes only that copy.
        /// </summary>
        public void Set(byte r_, byte g_, byte b_)
        {
            this.r = r_;
            this.g = g_;
            this.b = b_;
            a = 0;
        }
    }
    /// <summary>
    /// ByValTStr makes testString a fixed inline buffer of 1000 characters inside the struct
    /// instead of a pointer to a separate string.
    /// </summary>
    [Serializable()] public struct TestInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1000)]
        public string testString;
    }
    /// <summary>
    /// Field order here is the layout the native side sees. The four private junk bytes have no
    /// constructor that sets them, so they stay 0 from default initialisation, but they still count
    /// toward the marshalled size.
    /// </summary>
    [Serializable()] public struct StyleInfo
    {
        public byte penWidth;
        public byte penType;
        public byte brushType;
        public byte fontHeight;
        public Map.Color penColor;
        public Map.Color brushColor;
        public Map.Color brushGradient;
        public Map.Color fontColor;
        public Map.Color highlightColor;
        public byte fontBold;
        public byte cornerRadius;
        public byte penDashLen;
        public byte penDashBreak;
        public Int16 brushOpacity;  // 0 - 100
        public Int16 highlightOpacity;  // 0 - 100
        byte junk0;
        byte junk1;
        byte junk2;
        byte junk3;
    }
    /// <summary>
    /// Describes one shape for Map_AddShape, Map_GetShape and Map_UpdateShape, which always pass it
    /// together with a StyleInfo.
    /// </summary>
    [Serializable()] public struct ShapeInfo
    {
        public uint appData;
        public LLRect bounds; // LL_RECT
        public byte shapeType;
        public byte minDetailLevel;
        public byte maxDetailLevel;
        /// <summary>
        /// visible is a byte, not a bool, so it marshals as exactly one byte with no bool
        /// conversion.
        /// </summary>
        public byte visible;
    }
    /// <summary>
    /// Seven ints that Map_HitTest and Map_HitTest2 write through out parameters. The same value is
    /// then passed by ref to Map_GetHitPlace, Map_GetHitPlaces, Map_GetHitShape and
    /// Map_GetGridLinkAndPercent.
    /// </summary>
    [Serializable()] public struct HitInfo
    {
        public int hitType;
        public int mapID;
        public int data1;
        public int data2;
        public int data3;
        public int data4;
        public int data5;
    }
    /// <summary>
    /// bitmap marshals as a pointer to a null-terminated ANSI string. style is embedded by value,
    /// so the whole StyleInfo sits inside this struct.
    /// </summary>
    [Serializable()] public struct PinInfo
    {
        public byte shapeType;
        public uint size;
        public Map.StyleInfo style;

        [MarshalAs(UnmanagedType.LPStr)]
        public string bitmap;
        public int fileNameLength;
        public PinInfo(byte shapeType, uint size, string bitmap)
        {
            this.shapeType      = shapeType;
            this.size           = size;
            this.bitmap         = bitmap;
            // fileNameLength is the .NET character count of bitmap. For example, "pin.bmp" gives
            // 7, and a null bitmap gives 0 with no exception.
            this.fileNameLength = ((bitmap != null ? bitmap.Length : 0));
            // A new StyleInfo has every field zeroed, including all colour channels, both
            // opacities and the junk bytes.
            this.style = new Map.StyleInfo();
        }
    }
    /// <summary>
    /// Carries one point for Map_AddPoint, Map_AddPoint2, Map_UpdatePoint, Map_GetPoint and
    /// Map_GetPointInGroup. className and label marshal as pointers to ANSI strings, each paired
    /// with a separate length field.
    /// </summary>
    [Serializable()] public struct PointInfo
    {
        public uint appData;
        public System.Int32 longitude;
        public System.Int32 latitude;

        [MarshalAs(UnmanagedType.LPStr)]
        public string className;
        public Int32 classNameLength;

        [MarshalAs(UnmanagedType.LPStr)]
        public string label;
        public int labelLength;
        public int labelPosition;
        public uint bitmapAlign;

        public byte visible;
        public byte minDetailLevel;
        public byte maxDetailLevel;
        public int groupIndex;
        public int devx;
        public int devy;

        /// <summary>
        /// Only the location, class, visibility and detail range come from arguments; every other
        /// field gets a fixed starting value.
        /// </summary>
        public PointInfo(uint appData, Int32 lon, Int32 lat, string className, byte visible, byte minDetail, byte maxDetail)
        {
            this.appData			= appData;
            this.longitude			= lon;
            this.latitude			= lat;
            this.className			= className;
            // className must not be null here, because its Length is read. A null would throw
            // NullReferenceException before any native call.
            this.classNameLength	= className.Length;
            this.bitmapAlign		= 0;
            this.visible			= visible;
            this.minDetailLevel     = minDetail;
            this.maxDetailLevel     = maxDetail;
            // label starts as null with labelLength 0. A caller who sets a label also has to set
            // labelLength.
            this.label				= null;
            this.labelLength		= 0;
            this.labelPosition		= 0;
            this.groupIndex			= -1;				// filled in by the callee
            // devx and devy start at -1, the same starting value as groupIndex.
            this.devx               = -1;
            this.devy               = -1;
        }
    }
    /// <summary>
    /// The same leading fields as PinInfo but with no embedded StyleInfo. This smaller layout is
    /// what the "2" entry points and Map_AddMultiplePoints take.
    /// </summary>
    [Serializable()] public struct PinInfoSimple // just the shape and size
    {
        public byte shapeType;
        public uint size;

        [MarshalAs(UnmanagedType.LPStr)]
        public string bitmap;
        public int fileNameLength;
        public PinInfoSimple(byte shapeType, uint size, string bitmap)
        {
            this.shapeType = shapeType;
            this.size = size;
            this.bitmap = bitmap;
            // Same rule as PinInfo: a null bitmap gives a length of 0.
            this.fileNameLength = ((bitmap != null ? bitmap.Length : 0));
        }
    }
    /// <summary>
    /// Explicit offsets fix the layout at 12 bytes: appData at 0–3, visible at 4, the two detail
    /// levels at 5 and 6, junk0 at 7, and stopOptions at 8–11.
    /// </summary>
    [Serializable()][StructLayout(LayoutKind.Explicit)] public struct RouteInfo
    {
        [FieldOffset(0)] public uint appData;
        /// <summary>
        /// U1 makes the bool one byte. The default bool marshalling is a four-byte Win32 BOOL,
        /// which would spill over offsets 5–7 and overlap the detail levels.
        /// </summary>
        [FieldOffset(4)] [MarshalAs(UnmanagedType.U1)] public bool visible;
        [FieldOffset(5)] public byte minDetailLevel;
        [FieldOffset(6)] public byte maxDetailLevel;
        /// <summary>
        /// junk0 fills offset 7, so stopOptions starts on the four-byte boundary at 8.
        /// </summary>
        [FieldOffset(7)] byte junk0;
        [FieldOffset(8)] public int stopOptions;
        /// <summary>
        /// Only stopOptions comes from the caller. The route starts visible with appData 0 and a
        /// detail range of 1 to 12.
        /// </summary>
        public RouteInfo(int options)
        {
            this.appData = 0;
            this.visible = true;
            this.junk0 = 0;
            this.minDetailLevel = 1;
            this.maxDetailLevel = 12;

            stopOptions = options;
        }
    }
    /// <summary>
    /// Map_GetGroupInfo fills this by ref for one group index. numPoints is the count that group
    /// reports.
    /// </summary>
    [Serializable()] public struct GroupInfo
    {
        public int devx;
        public int devy;
        public System.Int32 longitude;
        public System.Int32 latitude;
        public System.Int32 minLon;
        public System.Int32 minLat;
        public System.Int32 maxLon;
        public System.Int32 maxLat;
        public int numPoints;
    }
	#endregion

	#region DllImport
        /// <summary>
        /// mapType marshals as an ANSI string. The new ID arrives through pMapID, and every later
        /// call on this map passes that ID.
        /// </summary>
        [DllImport(_mapPath, EntryPoint = "Map_Create")]
        public static extern int Map_Create(string mapType, ref uint pMapID);
        [DllImport(_mapPath, EntryPoint = "Map_CreateWindowlessMap")]
        public static extern int Map_CreateWindowlessMap(string mapType, ref uint pMapID);
        /// <summary>
        /// Window handles are passed as uint here, not IntPtr.
        /// </summary>
        [DllImport(_mapPath, EntryPoint = "Map_SetParentWindowHandle")]
        public static extern int Map_SetParentWindowHandle(uint mapID, uint hwnd, uint childHwnd);
        /// <summary>
        /// bShow is a bool with default marshalling, so it crosses as a four-byte Win32 BOOL.
        /// </summary>
        [DllImport(_mapPath, EntryPoint = "Map_ShowScrollBars")]
        public static extern int Map_ShowScrollBars(uint mapID, bool bShow);

        [DllImport(_mapPath, EntryPoint = "Map_Redraw")]
        public static extern int Map_Redraw(uint mapID);
        /// <summary>
        /// The managed name Map_Refresh binds to the native export Map_RefreshPlaces, so a search
        /// for the managed name will not find the export.
        /// </summary>
        [DllImport(_mapPath, EntryPoint = "Map_RefreshPlaces")]
        public static extern int Map_Refresh(uint mapID);

        [DllImport(_mapPath, EntryPoint = "Map_Destroy")]
        public static extern int Map_Destroy(uint mapID);

        [DllImport(_mapPath, EntryPoint = "Map_CopyGIFToFile")]
        public static extern int Map_CopyGIFToFile(uint mapID, int width, int height, string strLegends, int legendsCount, string strCopyright, string strFileName);
        /// <summary>
        /// Marked Obsolete, so calls still compile but raise a warning. Map_CreateImage takes the
        /// same leading arguments plus a format and an image type.
        /// </summary>
        [DllImport(_mapPath, EntryPoint = "Map_CreateGIF"), Obsolete]
        public static extern int Map_CreateGIF(uint mapID, int width, int height, string strLegends, int legendsCount, string strCopyright, ref int size);
        /// <summary>
        /// By their names, mapImageFormat and mapImageType take the MIF_ and MIT_ codes declared
        /// above. size is passed by ref, so the native side can write a value back.
        /// </summary>
        [DllImport(_mapPath, EntryPoint = "Map_CreateImage")]
        public static extern int Map_CreateImage(uint mapID, int width, int height, string strLegends, int legendsCount, string strCopyright, ref int size, int mapImageFormat, int mapImageType);
        /// <summary>
        /// buf marshals as a pointer to the array's bytes. bufSize goes in and comes back by ref.
        /// </summary>
        [DllImport(_mapPath, EntryPoint = "Map_CopyGIFToBuffer")]
        public static extern int Map_CopyGIFToBuffer(uint mapID, byte[] buf, ref int bufSize);
        [DllImport(_mapPath, EntryPoint = "Map_CopyImageToBuffer")]
        public static extern int Map_CopyImageToBuffer(uint mapID, byte[] buf, ref int bufSize);
        [DllImport(_mapPath, EntryPoint = "Map_CopyToClipboard")]
        public static extern int Map_CopyToClipboard(uint mapID);

        [DllImport(_mapPath, EntryPoint = "Map_GotoNextView")]
        public static extern int Map_GotoNextView(uint mapID);
        [DllImport(_mapPath, EntryPoint = "Map_GotoPrevView")]
        public static extern int Map_GotoPrevView(uint mapID);
        /// <summary>
        /// The factor is a float, and detail is passed by ref so the native side can return the
        /// resulting level.
        /// </summary>
        [DllImport(_mapPath, EntryPoint = "Map_Zoom")]
        public static extern int Map_Zoom(uint mapID, float factor, ref int detail);
        [DllImport(_mapPath, EntryPoint = "Map_ZoomToStop")]
        public static extern int Map_ZoomToStop(uint mapID, ref StopInfo stop);
        /// <summary>
        /// direction takes one of the Pan* values above, and scrollAmount is a float.
        /// </summary>
        [DllImport(_mapPath, EntryPoint = "Map_Pan")]
        public static extern int Map_Pan(uint mapID, int direction, float scrollAmount);
        [DllImport(_mapPath, EntryPoint = "Map_Drag")]
        public static extern int Map_Drag(uint mapID, ref LLPoint from, ref LLPoint to);

        [DllImport(_mapPath, EntryPoint = "Map_SetDeviceRect")]
        public static extern int Map_SetDeviceRect(uint mapID, ref LLRect llRect);

        /// <summary>
        /// Both this declaration and the next bind Map_SetProjectionRegion_Legacy. The two managed
        /// names therefore call the same export, and neither reaches an export named
        /// Map_SetProjectionRegion.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_SetProjectionRegion_Legacy")]
        public static extern int Map_SetProjectionRegion          (uint mapID, string strRegion, out uint detail);
        [DllImport(_mapPath, EntryPoint = "Map_SetProjectionRegion_Legacy")]
        public static extern int Map_SetProjectionRegion_Legacy(uint mapID, string strRegion, out uint detail);
        [DllImport(_mapPath, EntryPoint="Map_SetProjectionRect")]
        public static extern int Map_SetProjectionRect            (uint mapID, ref LLRect bounds, double rotation, out uint detail);
        [DllImport(_mapPath, EntryPoint = "Map_SetProjectionRect2")]
        public static extern int Map_SetProjectionRect2           (uint mapID, ref LLRect bounds, out uint detail);
        [DllImport(_mapPath, EntryPoint="Map_SetProjectionCenter")]
        public static extern int Map_SetProjectionCenter          (uint mapID, ref LLPoint center, float radius, double rotation, out uint detail);
        [DllImport(_mapPath, EntryPoint="Map_GetProjection")]
        public static extern int Map_GetProjection                (uint mapID, out LLRect bounds, out double rotation);
        /// <summary>
        /// The MF_ constants are ints, so callers cast them to uint for mask and flags.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_SetMapFeatures")]
        public static extern int Map_SetMapFeatures               (uint mapID, uint mask, uint flags);
        [DllImport(_mapPath, EntryPoint="Map_GetMapFeatures")]
        public static extern int Map_GetMapFeatures               (uint mapID, uint mask, out uint flags);
        /// <summary>
        /// increment is signed, so it can step the level in either direction. The resulting level
        /// comes back through detail.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_SetDetail")]
        public static extern int Map_SetDetail                    (uint mapID, int increment, out uint detail);
        [DllImport(_mapPath, EntryPoint = "Map_GetDetail")]
        public static extern int Map_GetDetail(uint mapID, out uint detail, out int adjust);
        [DllImport(_mapPath, EntryPoint = "Map_SetDistanceUnits")]
        public static extern int Map_SetDistanceUnits             (uint mapID, int units);
        [DllImport(_mapPath, EntryPoint="Map_GetDistanceUnits")]
        public static extern int Map_GetDistanceUnits             (uint mapID, out int units);

        [DllImport(_mapPath, EntryPoint="Map_SaveScaleOfMilesAsPng")]
        public static extern int Map_SaveScaleOfMilesAsPng        (uint mapID, string fullpath);

        /// <summary>
        /// The drawer is found by name, and its ID comes back through the out parameter.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_FindDrawer")]
        public static extern int Map_FindDrawer                   (uint mapID, string drawerName, out uint drawerID);
        [DllImport(_mapPath, EntryPoint = "Map_SetDrawerVisibility2")]
        public static extern int Map_SetDrawerVisibility2         (uint mapID, string drawerName, bool visible);

        /// <summary>
        /// The first parameter is named ID here, but it takes the same map ID as the other imports.
        /// One call returns the lat/lon point, the drawer, a HitInfo and a StopInfo.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_HitTest")]
        public static extern int Map_HitTest                     (uint ID, int x, int y, out LLPoint intLat, out uint drawer, out HitInfo hitInfo, out StopInfo stopInfo);
        /// <summary>
        /// stopInfo is passed by ref, so its contents go into the native call and can come back
        /// out.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_HitTestAsStop")]
        public static extern int Map_HitTestAsStop                (uint mapID, int x, int y, ref StopInfo stopInfo);
        /// <summary>
        /// pHitTypes goes in and out by ref, and the hit details come back through pHitInfo.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_HitTest2")]
        public static extern int Map_HitTest2                     (uint mapID, int x, int y, ref uint pHitTypes, out LLPoint intLat, out HitInfo pHitInfo);
        /// <summary>
        /// Binds the same Map_HitTest2 export, but types pHitTypes and pHitInfo as int. A caller
        /// can then pass a plain integer such as 0 where the other overload takes a reference.
        /// </summary>
        [DllImport(_mapPath, EntryPoint = "Map_HitTest2")]
        public static extern int Map_HitTest2(uint mapID, int x, int y, int pHitTypes, out LLPoint intLat, int pHitInfo);
        /// <summary>
        /// Fills a single Poi.POIDataStruct for a hit. Map_GetHitPlaces below fills an array.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_GetHitPlace")]
        public static extern int Map_GetHitPlace                  (uint mapID, ref HitInfo hitInfo, ref Poi.POIDataStruct placeInfo);

        /// <summary>
        /// Declared Cdecl, unlike most imports here, which use the platform default convention. It
        /// binds the export Map_GetHitPlacesFull and takes a raw buffer pointer plus a count.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_GetHitPlacesFull", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Map_GetHitPlaces                 (uint mapID, ref HitInfo hitInfo, System.IntPtr pPOIs, int size);

        /// <summary>
        /// Copies hit places into pPOIs through one unmanaged buffer. pPOIs must have at least one
        /// element, because element 0 sets the struct size, and size must not exceed pPOIs.Length.
        /// </summary>
        public static int Map_GetHitPlaces(uint mapID, ref HitInfo hitInfo, Poi.POIDataStruct[] pPOIs, int size)
        {
            // Allocate unmanaged memory.
            IntPtr ptrPOIs = Marshal.AllocHGlobal(Marshal.SizeOf(pPOIs[0]) * pPOIs.Length);

            // Invoked method with pointer parameter.
            int result = Map_GetHitPlaces(mapID, ref hitInfo, ptrPOIs, size);

            // Converts pointer to array.
            IntPtr ptr = ptrPOIs;
            // The loop reads back size entries, not pPOIs.Length, so only the first size slots of
            // pPOIs are overwritten.
            for (int i = 0; i < size; i++)
            {
                // PtrToStructure builds a managed copy of entry i before DestroyStructure releases
                // whatever that entry's marshalled fields own.
                pPOIs[i] = (Poi.POIDataStruct)Marshal.PtrToStructure(ptr, typeof(Poi.POIDataStruct));
                Marshal.DestroyStructure(ptr, typeof(Poi.POIDataStruct)); // recursive

                // Each step moves the pointer by one struct size. With struct size S, iteration 2
                // reads at base + 2·S.
                ptr = new IntPtr(ptr.ToInt64() + Marshal.SizeOf(pPOIs[0]));
            }
            // The block is freed only after every entry has been copied and destroyed, so nothing
            // reads it after the free.
            Marshal.FreeHGlobal(ptrPOIs);

            return result;
        }

        /// <summary>
        /// Takes a HitInfo from a hit test and returns the grid ID, link ID and percent through out
        /// parameters.
        /// </summary>
        [DllImport(_mapPath, EntryPoint = "Map_GetGridLinkAndPercent")]
        public static extern int Map_GetGridLinkAndPercent        (uint mapID, ref HitInfo hit, out uint gridID, out ushort linkID, out int percent);

        /// <summary>
        /// Adds a shape described by a ShapeInfo and StyleInfo, and returns its shapeID for use
        /// with Map_GetShape, Map_UpdateShape and Map_DeleteShape.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_AddShape")]
        public static extern int Map_AddShape                    (uint mapID, ref ShapeInfo desc, ref StyleInfo style, out uint shapeID);
        [DllImport(_mapPath, EntryPoint="Map_GetShape")]
        public static extern int Map_GetShape                    (uint mapID, uint shapeID, out ShapeInfo desc, out StyleInfo style);
        [DllImport(_mapPath, EntryPoint="Map_UpdateShape")]
        public static extern int Map_UpdateShape                 (uint mapID, uint shapeID, ref ShapeInfo desc, ref StyleInfo style);
        [DllImport(_mapPath, EntryPoint="Map_DeleteShape")]
        public static extern int Map_DeleteShape                 (uint mapID, uint shapeID);
        [DllImport(_mapPath, EntryPoint="Map_DeleteAllShapes")]
        public static extern int Map_DeleteAllShapes             (uint mapID);
        /// <summary>
        /// Returns a shapeID through the out parameter.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_GetNextShape")]
        public static extern int Map_GetNextShape                (uint mapID, out uint shapeID);
        /// <summary>
        /// Maps a HitInfo to the shapeID that was hit.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_GetHitShape")]
        public static extern int Map_GetHitShape                 (uint mapID, ref HitInfo pHit, out uint shapeID);

        /// <summary>
        /// Three overloads bind Map_RegisterPointClass. They differ only in whether singlePin or
        /// overlapPin is a PinInfo reference or a plain int.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_RegisterPointClass")]
        public static extern int Map_RegisterPointClass          (uint mapID, [MarshalAs(UnmanagedType.LPStr)] string className, ref PinInfo singlePin, ref PinInfo overlapPin, string overlapLabel, string styleName);
        [DllImport(_mapPath, EntryPoint="Map_RegisterPointClass")]
        public static extern int Map_RegisterPointClass          (uint mapID, [MarshalAs(UnmanagedType.LPStr)] string className, ref PinInfo singlePin, int overlapPin, string overlapLabel, string styleName);
        [DllImport(_mapPath, EntryPoint= "Map_RegisterPointClass")]
        public static extern int Map_RegisterPointClass(uint mapID, [MarshalAs(UnmanagedType.LPStr)] string className, int singlePin, ref PinInfo overlapPin, string overlapLabel, string styleName);

        /// <summary>
        /// The "2" variant takes PinInfoSimple, and it marks every string parameter as LPStr
        /// explicitly.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_RegisterPointClass2")]
        public static extern int Map_RegisterPointClass2(uint mapID, [MarshalAs(UnmanagedType.LPStr)] string className, ref PinInfoSimple singlePin, ref PinInfoSimple overlapPin, [MarshalAs(UnmanagedType.LPStr)] string overlapLabel, [MarshalAs(UnmanagedType.LPStr)] string styleName);
        [DllImport(_mapPath, EntryPoint = "Map_RegisterPointClass2")]
        public static extern int Map_RegisterPointClass2(uint mapID, [MarshalAs(UnmanagedType.LPStr)] string className, int singlePin, ref PinInfoSimple   overlapPin, [MarshalAs(UnmanagedType.LPStr)] string overlapLabel, [MarshalAs(UnmanagedType.LPStr)] string styleName);

        [DllImport(_mapPath, EntryPoint="Map_SetPointClassVisibility")]
        public static extern int Map_SetPointClassVisibility     (uint mapID, string className, bool show);
        [DllImport(_mapPath, EntryPoint="Map_DeletePointClass")]
        public static extern int Map_DeletePointClass            (uint mapID, string className);
        /// <summary>
        /// This applies to one named point class, not to the whole map.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_SetOverlapMode")]
        public static extern int Map_SetOverlapMode              (uint mapID, string className, bool on_off); // for an individual point class

        /// <summary>
        /// The point and its pin go in by ref, and the new point ID comes back through pointID. The
        /// overload below types pinDesc as int.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_AddPoint")]
        public static extern int Map_AddPoint                    (uint mapID, ref PointInfo pointDesc, ref PinInfo pinDesc, out uint pointID);
        [DllImport(_mapPath, EntryPoint = "Map_AddPoint")]
        public static extern int Map_AddPoint                    (uint mapID, ref PointInfo pointDesc, int pinDesc, out uint pointID);
        /// <summary>
        /// Same pattern as Map_AddPoint, using the smaller PinInfoSimple.
        /// </summary>
        [DllImport(_mapPath, EntryPoint = "Map_AddPoint2")]
        public static extern int Map_AddPoint2(uint mapID, ref PointInfo pointDesc, ref  PinInfoSimple pinDesc, out uint pointID);

        /// <summary>
        /// Each IntPtr[] marshals as a pointer to an array of nbrPoints pointers, each pointing at
        /// one struct or ID slot.
        /// </summary>
        [DllImport(_mapPath, EntryPoint = "Map_AddMultiplePoints")]
        public static extern int Map_AddMultiplePoints(uint mapID, IntPtr[] PtrpointDescs, IntPtr[] pinDescs, IntPtr[] pointIDs, int nbrPoints);

        /// <summary>
        /// Copies each point, pin and ID into its own HGlobal block, calls the native batch import,
        /// then reads the IDs back into pointIDs. All three arrays must have at least nbrPoints
        /// elements.
        /// </summary>
        public static int Map_AddMultiplePoints(uint mapID, PointInfo[] pointDescs, PinInfoSimple[] pinDescs, ref uint[] pointIDs, int nbrPoints)
        {
            // Allocate unmanaged memory.
            IntPtr[] ptrpointDescs = new IntPtr[nbrPoints];
            IntPtr[] ptrpinDescs = new IntPtr[nbrPoints];
            IntPtr[] ptrpointIDs = new IntPtr[nbrPoints];

            int i;
            IntPtr ptrPointDesc, ptrPinDesc, ptrPointID;
            // For nbrPoints = 3, this loop makes nine allocations, three per point.
            for (i = 0; i < nbrPoints; i++)
            {
                ptrPointDesc = Marshal.AllocHGlobal(Marshal.SizeOf(pointDescs[i]));
                // The third argument, false, tells StructureToPtr not to destroy old contents at
                // the target, since AllocHGlobal returns uninitialised memory here.
                Marshal.StructureToPtr(pointDescs[i], ptrPointDesc, false);
                ptrpointDescs[i] = ptrPointDesc;

                // The pin block uses the PinInfoSimple size, and the same no-destroy
                // StructureToPtr as the point block.
                ptrPinDesc = Marshal.AllocHGlobal(Marshal.SizeOf(pinDescs[i]));
                Marshal.StructureToPtr(pinDescs[i], ptrPinDesc, false);
                ptrpinDescs[i] = ptrPinDesc;

                // Each ID slot is four bytes, the size of a uint.
                ptrPointID = Marshal.AllocHGlobal(Marshal.SizeOf(pointIDs[i]));
                Marshal.StructureToPtr(pointIDs[i], ptrPointID, true);
                ptrpointIDs[i] = ptrPointID;
            }

            // Invoked method with pointer parameter.
            int result = Map_AddMultiplePoints(mapID, ptrpointDescs, ptrpinDescs, ptrpointIDs, nbrPoints);

            // Free unmanaged memory.
            for (i = 0; i < nbrPoints; i++)
            {
                // Every block is freed after the call, one per array slot, so each allocation
                // above has exactly one matching free. The ID slots are read back into pointIDs
                // before they are freed.
                pointIDs[i] = (uint)Marshal.ReadInt32(ptrpointIDs[i]);
                // The frees come after the ID read-back on the line before, so no slot is read
                // once it has been freed.
                Marshal.FreeHGlobal(ptrpointDescs[i]);
                Marshal.FreeHGlobal(ptrpinDescs[i]);
                Marshal.FreeHGlobal(ptrpointIDs[i]);
            }
            // The native result is returned as-is, after every block has been freed.
            return result;
        }

        /// <summary>
        /// The point ID selects which point to replace with the given descriptions.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_UpdatePoint")]
        public static extern int Map_UpdatePoint                 (uint mapID, uint pointID, ref PointInfo pointDesc, ref PinInfo pinDesc);
        [DllImport(_mapPath, EntryPoint="Map_GetPoint")]
        public static extern int Map_GetPoint                    (uint mapID, uint pointID, ref PointInfo pointDesc, ref PinInfo pinDesc);
        /// <summary>
        /// This overload types the pin argument as int, so a plain integer can stand in for the
        /// PinInfo reference.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_GetPoint")]
        public static extern int Map_GetPoint                    (uint mapID, uint pointID, ref PointInfo pointDesc, int nullPin);
        [DllImport(_mapPath, EntryPoint="Map_DeletePoint")]
        public static extern int Map_DeletePoint                 (uint mapID, uint pointID);
        /// <summary>
        /// Deletes by class name, not by point ID.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_DeleteAllPoints")]
        public static extern int Map_DeleteAllPoints             (uint mapID, string className);

        /// <summary>
        /// Returns the bounding rectangle and the point count for one class.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_GetPointClassRect")]
        public static extern int Map_GetPointClassRect           (uint mapID, string className, out LLRect bounds, out uint count);

        /// <summary>
        /// Converts a projection point to device coordinates, the reverse direction of
        /// Map_ConvProj2Dev.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_ReverseHitTest")]
        public static extern int Map_ReverseHitTest              (uint mapID, ref LLPoint pProj,  out LLPoint pDevice);

        /// <summary>
        /// The group count comes back by ref. Map_GetGroupInfo and Map_GetPointInGroup then take a
        /// group index, which is the value the native side writes into PointInfo.groupIndex.
        /// </summary>
        [DllImport(_mapPath, EntryPoint = "Map_GetNumberOfGroups")]
        public static extern int Map_GetNumberOfGroups(uint mapID, ref int numGroups);

        [DllImport(_mapPath, EntryPoint = "Map_GetPointInGroup")]
        public static extern int Map_GetPointInGroup(uint mapID, int groupIndex, int pointIndex, ref PointInfo pointDesc);

        [DllImport(_mapPath, EntryPoint = "Map_GetGroupInfo")]
        public static extern int Map_GetGroupInfo(uint mapID, int groupIndex, ref GroupInfo groupDesc);

        /// <summary>
        /// The setters take a bool. The matching getters take only the ID and return the value as
        /// their int result.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_SetPlaceNames")]
        public static extern int Map_SetPlaceNames               (uint mapID, bool bShowLabel);
        [DllImport(_mapPath, EntryPoint="Map_GetPlaceNames")]
        public static extern int Map_GetPlaceNames               (uint mapID);

        [DllImport(_mapPath, EntryPoint="Map_SetPlaceGroup")]
        public static extern int Map_SetPlaceGroup               (uint mapID, bool bGroup);
        [DllImport(_mapPath, EntryPoint="Map_GetPlaceGroup")]
        public static extern int Map_GetPlaceGroup               (uint mapID);

        [DllImport(_mapPath, EntryPoint="Map_SetShowPOIs")]
        public static extern int Map_SetShowPOIs                 (uint mapID, bool on_off);

        /// <summary>
        /// Two overloads bind Map_AddRoute: one passes routeInfo as a plain int, the other passes a
        /// RouteInfo by ref.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_AddRoute")]
        public static extern int  Map_AddRoute                   (uint mapID, uint tripID, int routeInfo, int style);
        [DllImport(_mapPath, EntryPoint="Map_AddRoute")]
        public static extern int Map_AddRoute                    (uint mapID, uint tripID, ref RouteInfo routeInfo, int style);
        [DllImport(_mapPath, EntryPoint="Map_GetRouteRect")]
        public static extern int  Map_GetRouteRect               (uint mapID, uint tripID, ref LLRect rect);
        /// <summary>
        /// The route's RouteInfo and StyleInfo are both passed by ref.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_GetRoute")]
        public static extern int  Map_GetRoute                   (uint mapID, uint tripID, ref RouteInfo desc, ref StyleInfo style);
        [DllImport(_mapPath, EntryPoint="Map_UpdateRoute")]
        public static extern int  Map_UpdateRoute                (uint mapID, uint tripID, int routeInfo, int style);
        [DllImport(_mapPath, EntryPoint="Map_UpdateRoute")]
        public static extern int Map_UpdateRoute                 (uint mapID, uint tripID, ref RouteInfo routeInfo, int style);
        /// <summary>
        /// The third Map_UpdateRoute overload passes the style as a full StyleInfo instead of an
        /// int.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_UpdateRoute")]
        public static extern int Map_UpdateRoute                 (uint mapID, uint tripID, ref RouteInfo routeInfo, ref StyleInfo style);
        [DllImport(_mapPath, EntryPoint="Map_DeleteRoute")]
        public static extern int Map_DeleteRoute                 (uint mapID, uint tripID);

        /// <summary>
        /// This is the only import with no map ID. It works on an LLRect alone.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_InflateRect")]
        public static extern int Map_InflateRect                 (out LLRect bounds, float factor);

        [DllImport(_mapPath, EntryPoint="Map_SetLegendVisibility")]
        public static extern int Map_SetLegendVisibility         (uint mapid, string legendName, bool visible);

        /// <summary>
        /// The drawer array and its element count are passed together.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_SetCurrentZOrder")]
        public static extern int Map_SetCurrentZOrder            (uint mapID, DrawerInfo[] drawers, int size);
        /// <summary>
        /// Two declarations bind Map_GetCurrentZOrder. This one is Cdecl with a raw pointer; the
        /// next uses the default convention with a ref array.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_GetCurrentZOrder", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Map_GetCurrentZOrder            (uint mapID, System.IntPtr monIDs, int size);
        [DllImport(_mapPath, EntryPoint="Map_GetCurrentZOrder")]
        public static extern int Map_GetCurrentZOrder            (uint mapID, ref DrawerInfo[] drawers, int size);
        [DllImport(_mapPath, EntryPoint="Map_DrawerCount")]
        public static extern int Map_DrawerCount                 (uint mapID, out int count);

        [DllImport(_mapPath, EntryPoint="Map_SetRouteStyleIndex")]
        public static extern int Map_SetRouteStyleIndex          (uint mapID, uint tripID, uint iRouteStyleIndex);

        /// <summary>
        /// projPoints goes straight to the native side as an array. The results come back into a
        /// raw buffer that the wrapper below provides.
        /// </summary>
        [DllImport(_mapPath, EntryPoint = "Map_ConvProj2Dev")]
        public static extern int Map_ConvProj2Dev(uint mapID, LLPoint[] projPoints, IntPtr devPoints, int nbrPoints);

        /// <summary>
        /// Converts every projection point to a device point through one HGlobal buffer. devPoints
        /// must have at least one element, since element 0 sets the struct size, and at least
        /// projPoints.Length elements.
        /// </summary>
        public static int Map_ConvProj2Dev(uint mapID, LLPoint[] projPoints, ref LLPoint[] devPoints)
        {
            // The count is taken from projPoints alone, so it also decides how many devPoints
            // slots are overwritten.
            int dataSize = projPoints.Length;
            // Allocate unmanaged memory.
            IntPtr ptrDevPoints = Marshal.AllocHGlobal(Marshal.SizeOf(devPoints[0]) * dataSize);

            // Invoked method with pointer parameter.
            int result = Map_ConvProj2Dev(mapID, projPoints, ptrDevPoints, dataSize);

            // Converts pointer to array.
            IntPtr ptr = ptrDevPoints;
            for (int i = 0; i < dataSize; i++)
            {
                // Each LLPoint is copied out before DestroyStructure runs on its slot.
                devPoints[i] = (LLPoint)Marshal.PtrToStructure(ptr, typeof(LLPoint));
                Marshal.DestroyStructure(ptr, typeof(LLPoint)); // recursive

                // The pointer advances by one LLPoint size per iteration, in the same way as in
                // Map_GetHitPlaces.
                ptr = new IntPtr(ptr.ToInt64() + Marshal.SizeOf(devPoints[0]));
            }
            // The buffer is freed once, after every point has been copied.
            Marshal.FreeHGlobal(ptrDevPoints);

            return result;
        }

        /// <summary>
        /// The coordinates here are ints, with latitude before longitude, which is the reverse of
        /// the field order in PointInfo.
        /// </summary>
        [DllImport(_mapPath, EntryPoint="Map_FriendDrawerUpdateFriend")]
        public static extern int Map_FriendDrawerUpdateFriend    (uint mapID, int lLat, int lLon, string alias, int lFriendUID);
        [DllImport(_mapPath, EntryPoint="Map_FriendDrawerDeleteAllFriends")]
        public static extern int Map_FriendDrawerDeleteAllFriends(uint mapID);
    #endregion
	}
}
