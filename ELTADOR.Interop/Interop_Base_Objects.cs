/*
 * Declares the managed side of calls into several native libraries: fixed-layout structs for
 * coordinate points and point pairs, plus static P/Invoke tables for phrase lookup, geocoding,
 * file packing, distance math and area data building, each bound to one DLL name kept in a
 * constant. Callers fill structs or StringBuilder buffers, pass them to the static externs, and
 * read results back through return codes, out/ref parameters and the buffers. Most flag constants
 * in Language and Geo are single bits that callers OR together and test with masks; the match
 * option codes are plain numbers. A custom marshaler converts strings to and from null-terminated
 * UTF-8 for native parameters that ask for it.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;


namespace ELTADOR.Interop
{
    /// <summary>
    /// Sequential layout of three 4-byte fields gives a 12-byte native record in the order ID,
    /// longitude, latitude. Both constructors assign every field, which C#'s definite-assignment
    /// rule for struct constructors requires.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct MonumentNode
    {
        public UInt32 m_ID;
        public Int32 m_Longitude;    //longitude of intersection - signed 32 bit integer (1,000,000 / degree)
        public Int32 m_Latitude;    //latitude of intersection - signed 32 bit integer (1,000,000 / degree)

        /// <summary>
        /// Places the node at longitude 0, latitude 0, so only the ID carries information.
        /// </summary>
        public MonumentNode( UInt32 id )
        {
            m_ID = id;
            m_Longitude = 0;
            m_Latitude = 0;
        }
        public MonumentNode(UInt32 id, Int32 lLon, Int32 lLat)
        {
            m_ID = id;
            m_Longitude = lLon;
            m_Latitude = lLat;
        }
	};


    /// <summary>
    /// Both nodes are embedded inline, so native code sees 24 bytes: node a's ID, longitude and
    /// latitude, then the same three fields for node b.
    /// </summary>
    [Serializable]
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct MonumentArc
    {
        public MonumentNode m_aMon;
        public MonumentNode m_bMon;

        /// <summary>
        /// IDs arrive as signed values and are cast to UInt32; in the default unchecked context, -1
        /// becomes 4294967295. Coordinates are zeroed, so an arc built here identifies its ends by
        /// ID alone.
        /// </summary>
        public MonumentArc( Int32 aMonID, Int32 bMonID )
        {
            m_aMon.m_ID = (UInt32) aMonID;
            m_aMon.m_Latitude = 0;
            m_aMon.m_Longitude = 0;
            m_bMon.m_ID = (UInt32) bMonID;
            m_bMon.m_Latitude = 0;
            m_bMon.m_Longitude = 0;
        }
        /// <summary>
        /// XOR ignores which end is which: (3,5) and (5,3) both give 6, and an arc whose ends share
        /// an ID gives 0. The uint-to-int cast turns results at or above 2^31 negative, so
        /// 0x80000000 becomes -2147483648.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return (Int32)(m_aMon.m_ID ^ m_bMon.m_ID);
        }
    };

    /// <summary>
    /// Native layout is the 24-byte arc followed by a 2-byte UInt16; because the Int32 fields align
    /// on 4 bytes, Marshal.SizeOf reports 28, including 2 bytes of trailing padding.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct MonArcUpdate
    {
        public MonumentArc m_Arc;
        public UInt16 m_Time;
        /// <summary>
        /// Writes the nested arc fields directly, giving the same arc as MonumentArc's constructor
        /// with the same IDs, including the signed-to-unsigned cast and zeroed coordinates.
        /// </summary>
        public MonArcUpdate(Int32 aMon, Int32 bMon, UInt16 time)
        {
            m_Arc.m_aMon.m_ID = (UInt32)aMon;
            m_Arc.m_aMon.m_Latitude = 0;
            m_Arc.m_aMon.m_Longitude = 0;
            m_Arc.m_bMon.m_ID = (UInt32)bMon;
            m_Arc.m_bMon.m_Latitude = 0;
            m_Arc.m_bMon.m_Longitude = 0;
            m_Time = time;
        }
        /// <summary>
        /// Because MonumentArc is a struct, the caller gets a copy, and changing it leaves m_Arc
        /// untouched.
        /// </summary>
        public MonumentArc GetArc()
        {
            return m_Arc;
        }

    };

    /// <summary>
    /// With no CharSet on the DllImport attributes, strings and StringBuilders go as ANSI. The one
    /// exception is the transl buffer of LANG_GetUnicodePhrase.
    /// </summary>
    public class Language
    {
	    const string _languagePath = "language.dll";
	    public const UInt32 LPM_AsIs = 0;	// Output string as is from stringtable.
	    public const UInt32 LPM_CapFirstLetter = 1;	// Change first letter of output to uppercase.  Doesn't actually modify stringtable!
	    public const UInt32 LPM_LowFirstLetter = 2;	// Change first letter of output to lowercase.  Doesn't actually modify stringtable!
	    /// <summary>
	    /// Bit value 4. It fills the gap between LowFirstLetter (2) and AppendPeriod (8), so each
	    /// modifier owns exactly one bit.
	    /// </summary>
	    public const UInt32 LPM_PrependSpace = 4;
	    public const UInt32 LPM_AppendPeriod = 8;	// Append a period at the end of the output string.
	    public const UInt32 LPM_AppendSpace = 16;	// Append a space at the end of the output string.
	    public const UInt32 LPM_Append2Spaces = 32;	// Append two spaces at the end of the output string.
	    public const UInt32 LPM_AppendColon = 64;	// Append a colon at the end of the output string.
	    public const UInt32 LPM_AppendNewline = 128;	// Append a newline at the end of the output string.
	    public const UInt32 LPM_AppendQuestionMark = 256;	// Append a question mark at the end of the output string.
        /// <summary>
        /// The three parts share no bits, so + gives the same result as |: 1 + 8 + 32 = 41.
        /// </summary>
        public const UInt32 LPM_Sentence = LPM_CapFirstLetter + LPM_AppendPeriod + LPM_Append2Spaces;	// Format output for a regular sentence.

        [DllImport(_languagePath)]
        public static extern int LANG_SetCurrLanguage(LanguageCode lang);
        [DllImport(_languagePath)]
        public static extern LanguageCode LANG_GetCurrLanguage();
        /// <summary>
        /// A bool parameter marshals as a 4-byte Win32 BOOL by default. maxLen is a UInt16, so it
        /// cannot exceed 65535; the StringBuilder's capacity should cover it, because native code
        /// writes into a buffer sized from that capacity.
        /// </summary>
        [DllImport(_languagePath)]
        public static extern int LANG_GetLanguageFmtHdr(LanguageCode lang, StringBuilder langFrmt, UInt16 maxLen, bool bDefaultToUS);
        /// <summary>
        /// key is sent as an ANSI char pointer and transl comes back through an ANSI buffer.
        /// modifier takes an OR of the LPM_ flags above, for example LPM_Sentence (41).
        /// </summary>
        [DllImport(_languagePath)]
        public static extern int LANG_GetPhrase([MarshalAs(UnmanagedType.LPStr)] string key, StringBuilder transl, int maxLen, UInt32 modifier);
        /// <summary>
        /// CharSet.Unicode makes transl a UTF-16 buffer, but key stays ANSI because its explicit
        /// LPStr overrides the import's CharSet.
        /// </summary>
        [DllImport(_languagePath, CharSet = CharSet.Unicode)]
        public static extern int LANG_GetUnicodePhrase([MarshalAs(UnmanagedType.LPStr)] string key, StringBuilder transl, int maxLen, UInt32 modifier);
    };

    /// <summary>
    /// Most imports take an Int32 geoID first, the same type Geo_NewSearch returns and
    /// Geo_DeleteSearch accepts. The coordinate, grid/link and ZIP lookups take no geoID.
    /// </summary>
    public class Geo
    {
        /// <summary>
        /// No CharSet is given, so the default Ansi applies: each ByValTStr field is an inline
        /// array of SizeConst bytes holding at most SizeConst − 1 characters plus a terminator.
        /// That is why StreetName is 51 (MaxStreetNameLen 50 + 1), Prefix, Type and Suffix are 25
        /// (24 + 1), and BestZip is 6 (MAX_ZIP_LENGTH 5 + 1).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        [Serializable()]
        public struct StreetStruct
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)] public String StartAddress;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)] public String UserAddress;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)] public String EndAddress;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)] public String Prefix;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)] public String StreetName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)] public String Type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)] public String Suffix;
            public Int32 GridNum;
            public UInt16 LinkNum;
            public Int32 percent;
            public Int32 Confidence;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public String CityName;
	        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)] public String StateCountry;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 6 )] public String BestZip;
            /// <summary>
            /// Under the Ansi layout, each Char field marshals as a single byte, not two.
            /// </summary>
            public Char PrefixSmush;
            public Char SuffixSmush;
            public Char TypeSmush;
            public Char TypePreceding;
        };

        const string _geocodePath = "geocode.dll";

        /// <summary>
        /// Plain codes from 0 to 7, not bits, so ORing two of them just yields another code:
        /// GEO_MATCH_CITY | GEO_MATCH_ZIP = 3 = GEO_MATCH_SPLC.
        /// </summary>
        public const Int32 GEO_DEFAULT = 0;
        public const Int32 GEO_MATCH_ZIP = 2;
        public const Int32 GEO_MATCH_CITY = 1;
        public const Int32 GEO_MATCH_SPLC = 3;
        public const Int32 GEO_MATCH_LINK_OR_ADDRESS = 4;
        public const Int32 GEO_MATCH_POI = 5;
        public const Int32 GEO_MATCH_LONGLAT = 6;
        public const Int32 GEO_MATCH_CUSTOM_PLACE = 7;

        /// <summary>
        /// Character counts without the terminator; the matching StreetStruct SizeConst values are
        /// each one larger.
        /// </summary>
        public const UInt16 StreetPrefixLen = 24;
	    public const UInt16 StreetSuffixLen = 24;
	    public const UInt16 StreetTypeLen = 24;
	    public const UInt16 MaxStreetNameLen = 50;
	    public const UInt16 MAX_ZIP_LENGTH = 5;

        /// <summary>
        /// Bit 1 is shared: ERR_ADDR_PARSE_NOTOKEN reuses it, so a parse-result test for 1 means
        /// "no token" in the address group too.
        /// </summary>
        public const Int32 PARSE_NOTOKEN = 1;

        /// <summary>
        /// Four distinct bits, 1, 2, 4 and 8, which matches NUM_BATCH_PARSE_ERRS = 4.
        /// </summary>
        public const Int32 ERR_BATCH_PARSE_LINESHORT = 1;
        public const Int32 ERR_BATCH_PARSE_LINELONG = 2;
        public const Int32 ERR_BATCH_PARSE_NONAME = 4;
        public const Int32 ERR_BATCH_PARSE_NOADDR = 8;
        public const Int32 NUM_BATCH_PARSE_ERRS = 4;

        /// <summary>
        /// Parse flags take bits 1, 2 and 4 and the calc flags start at 8, so one Int32 can hold
        /// both groups without overlap. NUM_PLACE_ERRS works out to 3 + 7 = 10.
        /// </summary>
        public const Int32 ERR_PLACE_PARSE_NOTOKEN = 1;
        public const Int32 ERR_PLACE_PARSE_STATEONLY = 2;
        public const Int32 ERR_PLACE_PARSE_BADZIP = 4;
        public const Int32 NUM_PLACE_PARSE_ERRS = 3;

        /// <summary>
        /// Seven consecutive bits, from 8 to 512, matching NUM_PLACE_CALC_ERRS = 7.
        /// </summary>
        public const Int32 ERR_PLACE_CALC_BADSTATE = 8;
        public const Int32 ERR_PLACE_CALC_BADZIP = 16;
        public const Int32 ERR_PLACE_CALC_STATEZIP = 32;
        public const Int32 ERR_PLACE_CALC_CITYZIP = 64;
        public const Int32 ERR_PLACE_CALC_NOEXACT = 128;
        public const Int32 ERR_PLACE_CALC_NOZIPS = 256;
        public const Int32 ERR_PLACE_CALC_NOGRIDS = 512;
        public const Int32 NUM_PLACE_CALC_ERRS = 7;

        public const Int32 NUM_PLACE_ERRS = (NUM_PLACE_PARSE_ERRS + NUM_PLACE_CALC_ERRS);

        /// <summary>
        /// The address parse group uses bits 1, 4 and 8 and leaves bit 2 unassigned; that is three
        /// flags, matching NUM_ADDR_PARSE_ERRS.
        /// </summary>
        public const Int32 ERR_ADDR_PARSE_NOTOKEN = PARSE_NOTOKEN;
        public const Int32 ERR_ADDR_PARSE_NONUM = 4;
        public const Int32 ERR_ADDR_PARSE_NONAME = 8;
        public const Int32 NUM_ADDR_PARSE_ERRS = 3;

        /// <summary>
        /// Nine consecutive bits, from 16 to 4096, so NUM_ADDR_ERRS = 3 + 9 = 12. For example, 272
        /// = 16 | 256 decodes to NUMRANGE plus NAMESPELL.
        /// </summary>
        public const Int32 ERR_ADDR_CALC_NUMRANGE = 16;
        public const Int32 ERR_ADDR_CALC_NUMPAR = 32;
        public const Int32 ERR_ADDR_CALC_AFXBAD = 64;
        public const Int32 ERR_ADDR_CALC_TYPBAD = 128;
        public const Int32 ERR_ADDR_CALC_NAMESPELL = 256;
        public const Int32 ERR_ADDR_CALC_NAMEMATCH = 512;
        public const Int32 ERR_ADDR_CALC_MULTOK = 1024;
        public const Int32 ERR_ADDR_CALC_ZIPMATCH = 2048;
        public const Int32 ERR_ADDR_CALC_ZIPCENT = 4096;
        public const Int32 NUM_ADDR_CALC_ERRS = 9;

        public const Int32 NUM_ADDR_ERRS = (NUM_ADDR_PARSE_ERRS + NUM_ADDR_CALC_ERRS);

        /// <summary>
        /// GridLevel0 sets no bits, and GridLevel1 sets only bit 30 (0x40000000 = 1073741824).
        /// </summary>
        public const Int32 GridLevel0 = 0x00000000;
        public const Int32 GridLevel1 = 0x40000000;

	    // Negative values to be compatible with current Geo_FindMatchByCoords that sets pStop.nHouseNo to -1
	    public const Int32 ERR_BATCH_NOINPUT = -11;                // No Input
        /// <summary>
        /// Codes at zero or below are single values; the positive codes from 1 to 64 are distinct
        /// powers of two.
        /// </summary>
        public const Int32 ERR_BATCH_NAMEOK = -1;                  // candidate returned is correct guess for address
        public const Int32 ERR_BATCH_NOMATCH = 0;                  // no candidates match the inputs, nullcand is match
        public const Int32 ERR_BATCH_MULTMATCH = 1;                // multiple candidates give similar address, pick one
        public const Int32 ERR_BATCH_MULTEXACT = 2;                // mult cand. give same address, returned cand is center
        public const Int32 ERR_BATCH_EXACT = 4;                    // only one candidate, returned cand is exact match
        public const Int32 ERR_BATCH_BADADDR = 8;                  // only one candidate, it's in poor interpolation zone
        public const Int32 ERR_BATCH_FAIRADDR = 16;                // return exact or multiple with good heuristic
        public const Int32 ERR_BATCH_GOODADDR = 32;                // multiple match in ideal range, safest pick
        public const Int32 ERR_BATCH_EXACTADDR = 64;               // perfect - good spelling and all digits lined up

        /// <summary>
        /// gridDir is passed as an ANSI char pointer, so characters outside the system ANSI code
        /// page cannot reach the native side.
        /// </summary>
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_Initialize([MarshalAs(UnmanagedType.LPStr)] String gridDir);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_NewSearch();
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_DeleteSearch(Int32 geoID);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_Cleanup();

        /// <summary>
        /// This is the only import that names StdCall explicitly, and it is private to Geo. If
        /// native code keeps the delegate after the call returns, the caller must hold a managed
        /// reference to it so the garbage collector does not collect it.
        /// </summary>
        [DllImport(_geocodePath, CallingConvention = CallingConvention.StdCall)]
        static extern void SetCallBackPointer(FPTRProgessCallback cb);

        [DllImport(_geocodePath)]
        public static extern void Geo_SetCurRegion(Int32 geoID, [MarshalAs(UnmanagedType.LPStr)] String pAbbrev);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GetCurRegion(Int32 geoID, StringBuilder pRegion);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GetNumPlaceMatches(Int32 geoID);
        /// <summary>
        /// All four strings go as UTF-16 (LPWStr), while Geo_GetNumCitiesOrZips below sends its
        /// input as ANSI. Only the wide form keeps characters outside the ANSI code page.
        /// </summary>
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_FindCitiesOrZips(Int32 geoID,
                                                        [MarshalAs(UnmanagedType.LPWStr)] String pCity, [MarshalAs(UnmanagedType.LPWStr)] string pST,
                                                        [MarshalAs(UnmanagedType.LPWStr)] String pCounty, [MarshalAs(UnmanagedType.LPWStr)] string pZIP,
                                                        Int32 options);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GetNumCitiesOrZips(Int32 geoID, [MarshalAs(UnmanagedType.LPStr)] String pInput);

        /// <summary>
        /// The only Cdecl import in Geo; its strings use the default ANSI marshaling. The instance
        /// overload further down forwards here with a null callback.
        /// </summary>
        [DllImport(_geocodePath, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 Geo_GetNumCitiesAddresses(Int32 geoID, String pInCity, String pInAddr, FPTRProgessCallback cb);
        /// <summary>
        /// Because of out, StopInfo is only filled by native code; whatever the caller held before
        /// is not passed in.
        /// </summary>
        [DllImport(_geocodePath)]
        public static extern void Geo_GetSingleMatch(Int32 geoID, Int32 i, out StopInfo city);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_IsExactMatch(Int32 geoID, Int32 i);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GotExactMatch(Int32 geoID);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GetMatchLen(Int32 geoID);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_IsZipMatch(Int32 geoID);
        [DllImport(_geocodePath)]
        public static extern void Geo_SetLookupLen(Int32 geoID, UInt32 len);
        [DllImport(_geocodePath)]
        public static extern void Geo_SetSortingPref(Int32 geoID, bool bUseActiveSort);
        /// <summary>
        /// No buffer lengths are passed, so both StringBuilders must already have enough capacity
        /// for whatever native code writes into them.
        /// </summary>
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GetCityStateLongLatForZip([MarshalAs(UnmanagedType.LPStr)] String pZip, StringBuilder pCity, StringBuilder pState,
            out Int32 pLon, out Int32 pLat);
        /// <summary>
        /// Wide variant: every string goes as UTF-16, and size goes as a byte.
        /// </summary>
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_NumAddressMatchesW(Int32 geoID,
                                                         [MarshalAs(UnmanagedType.LPWStr)] String inStr, [MarshalAs(UnmanagedType.LPWStr)] String name,
                                                         [MarshalAs(UnmanagedType.LPWStr)] String state, [MarshalAs(UnmanagedType.LPWStr)] String county,
                                                         [MarshalAs(UnmanagedType.LPWStr)] String zip, byte size,
                                                         Int32 grid, UInt32 type, Int32 lat, Int32 lon, FPTRProgessCallback cb);
        /// <summary>
        /// Without MarshalAs, the strings go as ANSI and the char size marshals as one ANSI byte.
        /// Both variants therefore pass size in a single byte.
        /// </summary>
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_NumAddressMatches(Int32 geoID, String inStr, String name,
                                                         String state, String county, String zip, char size,
                                                         Int32 grid, UInt32 type, Int32 lat, Int32 lon, FPTRProgessCallback cb);
        /// <summary>
        /// The out struct is converted field by field, with the inline ANSI arrays of StreetStruct
        /// decoded into managed strings up to their terminators.
        /// </summary>
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GetStreetStructForMatch(Int32 geoID, Int32 matchNum, out StreetStruct streetStruct);
        /// <summary>
        /// strBufLen and plcBufLen are passed separately from the StringBuilders, so each should
        /// not exceed the capacity of the buffer it describes.
        /// </summary>
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GetStreetMatchInfo(Int32 geoID, Int32 index, StringBuilder pStreetInfo, Int32 strBufLen,
                                                          StringBuilder pPlaceInfo, Int32 plcBufLen);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GetBestMatch(Int32 geoID, out StopInfo pStop);
        /// <summary>
        /// bModifyRange marshals as a 4-byte BOOL; pStop is output only.
        /// </summary>
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GetMatchingStop(Int32 geoID, Int32 index, out StopInfo pStop, bool bModifyRange);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GetAddressErrors(Int32 geoID, Int32 trust, out Int32 rank, StringBuilder pErrBuf, Int32 bufLen);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GetTrustLevel(Int32 geoID, Int32 index);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GetExactLevel(Int32 geoID);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_SetExactLevel(Int32 geoID, Int32 exactness);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_SetRoadNameOnly(Int32 geoID, bool bNameOnly);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_SetBaseGridLevel(Int32 geoID, Int32 gridLevel);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GetCityInfo(Int32 lPlaceId, out StopInfo stopStruct);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GetNearestCityAndState(Int32 lLon, Int32 lLat, StringBuilder cityBuf, StringBuilder stBuf);
        /// <summary>
        /// ref copies the caller's StopInfo into native code and copies it back afterwards, unlike
        /// the out parameters of Geo_FindMatchByCoords below, which are output only.
        /// </summary>
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_FindMatchByLongLat(Int32 lLon, Int32 lLat, Int32 gridLevel, ref StopInfo pStop);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_FindMatchByCoords(Int32 lLon, Int32 lLat, Int32 gridLevel, out StopInfo pStop, Int32 opts, out Int32 pHouseNo);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GetStopByGridLink(UInt32 grid, UInt16 link, out StopInfo stopStruct,
                                                        bool bAddressed, Int32 lon, Int32 lat);
        /// <summary>
        /// Coordinates come back as 64-bit values, so callers feeding them into the Int32
        /// coordinate parameters used elsewhere must cast them.
        /// </summary>
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GetLinkCoords(UInt32 grid, UInt16 link, UInt32 percent, out Int64 lon, out Int64 lat);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GetAddressedStopByLongLat(Int32 lLon, Int32 lLat, ref StopInfo pStop);
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_BatchFindStop(Int32 geoID, ref StopInfo pStop);
        /// <summary>
        /// pStop travels both ways; trust and the two error words are output only, and the error
        /// words can be tested against the ERR_ masks above.
        /// </summary>
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_GeocodeStop(ref StopInfo pStop, out Int32 trust, out Int32 err1, out Int32 err2);
        /// <summary>
        /// The grid square, easting and northing are all passed as ANSI strings; the result comes
        /// back as two Int32 outs.
        /// </summary>
        [DllImport(_geocodePath)]
        public static extern Int32 Geo_LookupOSGrid([MarshalAs(UnmanagedType.LPStr)] String gridSQ,
                                                   [MarshalAs(UnmanagedType.LPStr)] String Easting,
                                                   [MarshalAs(UnmanagedType.LPStr)] String Northing,
                                                   out int pLongitude, out int pLatitude);

        /// <summary>
        /// Instance method; its IntPtr argument is never used. The cast to FPTRProgessCallback
        /// selects the extern overload, so the call reaches native code with a null callback rather
        /// than this method.
        /// </summary>
        public Int32 Geo_GetNumCitiesAddresses(Int32 geoID, String pInCity, String pInAddr, IntPtr UpdateProgMeter_MustBeNull)
        {
            return Geo_GetNumCitiesAddresses(geoID, pInCity, pInAddr, (FPTRProgessCallback)null);
        }
        /// <summary>
        /// Same pattern: the IntPtr is ignored and the extern receives a null delegate.
        /// </summary>
        public Int32 Geo_NumAddressMatches(Int32 geoID, String inStr, String name,
                                            String state, String county, String zip, char size,
                                            Int32 grid, UInt32 type, Int32 lat, Int32 lon, IntPtr UpdateProgMeter_MustBeNull)
        {
            return Geo_NumAddressMatches(geoID, inStr, name, state, county, zip, size, grid, type, lat, lon, (FPTRProgessCallback)null);
        }
    };

    /// <summary>
    /// No CharSet is set, so strings are ANSI and each String[] marshals as an array of ANSI char
    /// pointers, whose count parameter should equal the array's length. The bool returns are 4-byte
    /// BOOLs.
    /// </summary>
    public class Compress
    {
        public const String pathtrip = "compress.dll";

        [DllImport(pathtrip)]
        public static extern bool Comp_PackFiles_Legacy(String strSrcDir, String[] ppFileList, Int32 fileCount, String pszOutputFile, FPTRProgessCallback cb);

        [DllImport(pathtrip)]
        public static extern bool Comp_UnpackFiles_Legacy(String strSrcFile, String strDestPath, bool bDeleteSrcFile, FPTRProgessCallback cb);
        [DllImport(pathtrip)]
        public static extern Int32 Comp_ZipFiles(String dir, String[] ppfiles, Int32 numOfFiles, String output, out long totalOutPutSize);

        /// <summary>
        /// numfiles and totalfilesize are Int32 outs, so a total cannot exceed 2147483647 bytes,
        /// while Comp_ZipFiles reports its total in a 64-bit long.
        /// </summary>
        [DllImport(pathtrip)]
        public static extern Int32 Comp_UnzipFilesUseful(String zippedfile, String outputdir, out Int32 numfiles, out Int32 totalfilesize, bool bDeleteZipFile);

        [DllImport(pathtrip)]
        public static extern bool PDSHandler_Unpack(String strSrcFile, String strDestPath, bool bDeleteSrcFile, FPTRProgessCallback cb);

        /// <summary>
        /// Same argument shape as Comp_PackFiles_Legacy, with one extra base-directory string
        /// before the callback.
        /// </summary>
        [DllImport(pathtrip)]
        public static extern bool PDSHandler_Pack(String strSrcDir, String[] ppFileList, Int32 fileCount, String pszOutputFile, String strBaseDir, FPTRProgessCallback cb);

        [DllImport(pathtrip)]
        public static extern bool PDSHandler_IsPDSValid(String strFile);
    }

    public class DALKUtil
    {
	    /// <summary>
	    /// Protected, so derived classes can bind further imports to the same library.
	    /// </summary>
	    protected const String _path = "dalkutil.dll";

        /// <summary>
        /// The bool return arrives as a 4-byte BOOL; pLon and pLat are output only.
        /// </summary>
        [DllImport(_path)]
        public static extern bool IsStrLatLong( String pStr, out Int32 pLon, out Int32 pLat );
        [DllImport(_path)]
        public static extern double GC_Dist( Int32 lLon1, Int32 lLat1, Int32 lLon2, Int32 lLat2, Int32 unit );
        [DllImport(_path)]
        public static extern double GC_DistNearWrapper( Int32 lLon1, Int32 lLat1, Int32 lLon2, Int32 lLat2, Int32 unit );
    };

    /// <summary>
    /// The imports marked CharSet.Unicode send UTF-16 strings, while the rest, including all three
    /// DataCarver_ imports, send ANSI.
    /// </summary>
    public class Carving
    {
        public const String path_v7 = "datacarving.dll";

        [DllImport(path_v7)]
        public static extern Int32 CEMgr_ObtainRef();
        [DllImport(path_v7)]
        public static extern Int32 CEMgr_ReleaseRef();
        [DllImport(path_v7)]
        public static extern Int32 CEMgr_BuildSelectedAreaData(Int32 levelBuildAGDFile, FPTRProgessCallback cb);
        [DllImport(path_v7, CharSet = CharSet.Unicode)]
        public static extern Int32 CEMgr_BuildSelectedAreaDataToPath(Int32 lLevelBuildAgdFile, FPTRProgessCallback cb, String path );
        [DllImport(path_v7)]
        public static extern Int32 CEMgr_DownloadProductKey();

        /// <summary>
        /// A raw IntPtr goes through unchanged, so passing IntPtr.Zero hands native code a null
        /// pointer where a callback would go.
        /// </summary>
        [DllImport(path_v7)]
        public static extern double CEMgr_DataSizeInMBFromRect(Int32 x1, Int32 y1, Int32 x2, Int32 y2, IntPtr UpdateCallbackProc_Null);
        [DllImport(path_v7)]
        public static extern double CEMgr_DataSizeInMBFromCircle(Int32 xLoc, Int32 yLoc, Single radius, IntPtr UpdateCallbackProc_Null);
        [DllImport(path_v7)]
        public static extern double CEMgr_DataSizeInMBFromShape(Int32 x1, Int32 y1, Int32 x2, Int32 y2, Int32 type, IntPtr UpdateCallbackProc_Null);
        [DllImport(path_v7)]
        public static extern double CEMgr_DataSizeInMBFromTrip(Int32 tripID, Int32 radiusOrig, Int32 radiusStop,
                                                                      Int32 radiusDest, Int32 widthPath, IntPtr UpdateCallbackProc_Null);
        [DllImport(path_v7)]
        public static extern double CEMgr_DataSizeInMBFromRgn(UInt32 region, FPTRProgessCallback UpdateCallbackProc_Null);
        [DllImport(path_v7)]
        public static extern double CEMgr_DataSizeInMBFromCountry(UInt32 country, Int32 x1, Int32 y1,
                                                                         Int32 x2, Int32 y2, FPTRProgessCallback UpdateCallbackProc_Null);
        [DllImport(path_v7)]
        public static extern double CEMgr_DataSizeInMBFromCountryRect(UInt32 country, LLRect rect, FPTRProgessCallback UpdateCallbackProc_Null);
        /// <summary>
        /// The LLRect array marshals as a pointer to its first element, so numRects should equal
        /// rects.Length.
        /// </summary>
        [DllImport(path_v7)]
        public static extern double CEMgr_DataSizeInMBFromCountryRectsP(UInt32 country, LLRect[] rects, UInt32 numRects,
                                                                               FPTRProgessCallback UpdateCallbackProc_Null);
        [DllImport(path_v7)]
        public static extern double CEMgr_DataSizeInMBFromCountries(UInt32[] countries, UInt32 numCountries, FPTRProgessCallback UpdateCallbackProc_Null);

        [DllImport(path_v7)]
        public static extern Int32 CEMgr_GetNumAreas();
        [DllImport(path_v7)]
        public static extern double CEMgr_GetSizeOfSelectedAreas(FPTRProgessCallback UpdateCallbackProc_Null);
        [DllImport(path_v7, CharSet = CharSet.Unicode)]
        public static extern Int32 CEMgr_IsAreaNameValid(String areaName);
        /// <summary>
        /// A UTF-16 buffer; iBufLen should not exceed the StringBuilder's capacity.
        /// </summary>
        [DllImport(path_v7, CharSet = CharSet.Unicode)]
        public static extern void CEMgr_GetCEAreaName(Int32 index, StringBuilder nameBuf, Int32 iBufLen, bool bWithExt);
        [DllImport(path_v7)]
        public static extern Int32 CEMgr_GetSelectAreaAt(Int32 areaId);
        [DllImport(path_v7)]
        public static extern Int32 CEMgr_SetSelectAreaAt(Int32 areaId, bool bSelect);
        [DllImport(path_v7, CharSet = CharSet.Unicode)]
        public static extern Int32 CEMgr_SetSelectArea(String areaName, bool bSelect);
        /// <summary>
        /// bVisible is a raw UInt32, not a bool, so any 32-bit value passes through untranslated.
        /// </summary>
        [DllImport(path_v7, CharSet = CharSet.Unicode)]
        public static extern void CEMgr_SetVisible(String pName, UInt32 bVisible);
        [DllImport(path_v7, CharSet = CharSet.Unicode)]
        public static extern Int32 CEMgr_SaveCurrentArea(String pName);
        [DllImport(path_v7, CharSet = CharSet.Unicode)]
        public static extern Int32 CEMgr_DeleteCEArea(String areaName);
        [DllImport(path_v7)]
        public static extern double CEMgr_GetSizeOfPolygons();
        /// <summary>
        /// The buffer is ANSI here, because this import carries no CharSet.
        /// </summary>
        [DllImport(path_v7)]
        public static extern Int32 CEMgr_GetFilesToCopy(bool bPolygons, StringBuilder pBuffer, Int32 maxLen);
        [DllImport(path_v7)]
        public static extern double CEMgr_GetSizeOfHighWayNetwork(Int32 iGridLevel);
        [DllImport(path_v7)]
        public static extern void CEMgr_SetIncludeAllHighwayData(bool bIncludeAllHighwayData);

        [DllImport(path_v7)]
        public static extern Int32 DataCarver_BuildSelectedBoxData(String exportDir, String name, Int32 lonA, Int32 latA, Int32 lonB, Int32 latB, bool buildAGD, FPTRProgessCallback cb);
        /// <summary>
        /// The JurisItem array marshals as a pointer to its first element, with count as its
        /// length; the two bools each go as 4-byte BOOLs.
        /// </summary>
        [DllImport(path_v7)]
        public static extern Int32 DataCarver_BuildSelectedAreaData(String exportDir, String addBase, String region, JurisItem[] mapSets, Int32 count, bool buildAGD, bool bStitch, FPTRProgessCallback cb);
        [DllImport(path_v7)]
        public static extern Int32 DataCarver_BuildSelectedRadiusData(String exportDir, String name, Int32 x, Int32 y, double radius, bool buildAGD, FPTRProgessCallback cb);
    };

    /// <summary>
    /// The runtime obtains this marshaler through GetInstance when a parameter names it with
    /// UnmanagedType.CustomMarshaler. The instance holds no fields, so sharing one object across
    /// every parameter and call keeps no state between conversions.
    /// </summary>
    public class StringUtf8Marshaler : ICustomMarshaler
    {
        static StringUtf8Marshaler marshaler = new StringUtf8Marshaler();

        /// <summary>
        /// The cookie is ignored, and every request receives the same static instance.
        /// </summary>
        public static ICustomMarshaler GetInstance(string cookie)
        {
            return marshaler;
        }

        #region ICustomMarshaler Members

        public void CleanUpManagedData(object managedObj)
        {
        }

        /// <summary>
        /// Releases the block allocated with AllocHGlobal in MarshalManagedToNative; the two must
        /// stay paired, because the allocation and the release go through the same heap.
        /// </summary>
        public void CleanUpNativeData(IntPtr pNativeData)
        {
            Marshal.FreeHGlobal(pNativeData);
        }

        public int GetNativeDataSize()
        {
            throw new NotImplementedException("GetNativeDataSize");
        }

        /// <summary>
        /// Null maps to IntPtr.Zero and any non-string object throws. Otherwise the result is the
        /// UTF-8 bytes plus one zero byte; "héllo" encodes to 6 bytes (é takes two), buffLen is 7,
        /// and byte 6 becomes 0.
        /// </summary>
        public IntPtr MarshalManagedToNative(object managedObj)
        {
            if (managedObj == null)
                return IntPtr.Zero;

            if (managedObj.GetType() != typeof(string))
                throw new ArgumentException("ManagedObj", "Can only marshal type of System.String");

            // A string containing '\0' encodes a zero byte at that point, so native code reading
            // up to the first zero, and MarshalNativeToManaged too, sees only the text before it.
            byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes((string)managedObj);

            // Marshal.SizeOf(typeof(byte)) is 1, so this is simply the byte count plus one for the
            // terminator.
            int buffLen = (Marshal.SizeOf(typeof(byte)) * (utf8Bytes.Length + 1));

            IntPtr hglobal = Marshal.AllocHGlobal(buffLen);

            Marshal.Copy(utf8Bytes, 0, hglobal, utf8Bytes.Length);
            // AllocHGlobal does not zero its memory, so the terminator has to be written
            // explicitly after the copied bytes.
            Marshal.WriteByte(hglobal, (buffLen - 1), 0); //make sure null is added to the end

            return hglobal;
        }

        /// <summary>
        /// Measures the string up to the first zero byte, copies that many bytes and decodes them
        /// as UTF-8; for example, bytes 68 C3 A9 00 give stringSize 3 and "hé". The native buffer
        /// is not freed here.
        /// </summary>
        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            if (pNativeData == IntPtr.Zero)
                return null;

            int stringSize = 0;
            // ReadByte returns an unsigned byte, so > 0 means nonzero. Multi-byte UTF-8 sequences
            // use only bytes of 0x80 and above, so only the terminator ends the loop. The loop has
            // no upper bound, so the buffer must contain a terminator.
            while (Marshal.ReadByte(pNativeData, stringSize) > 0)
                stringSize++;

            byte[] utf8Bytes = new byte[stringSize];
            Marshal.Copy(pNativeData, utf8Bytes, 0, stringSize);

            return System.Text.Encoding.UTF8.GetString(utf8Bytes);
        }

        #endregion
    }
}
