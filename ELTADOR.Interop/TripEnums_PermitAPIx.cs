/*
 * Defines the value types shared by the trip, permit and jurisdiction interop calls: a
 * jurisdiction list item, plain enums, bit-flag enums and a Cdecl callback delegate. These values
 * cross to native code as plain integers. For enums without explicit values, each member's number
 * is its position, so inserting or reordering members changes what the native side receives.
 */
namespace ELTADOR.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Pairs a map-set ID with a display name.
    /// </summary>
    public struct JurisItem
    {
        public int MapSetID;
        public string Name;
        /// <summary>
        /// Anything that formats the item through ToString, such as a list control, shows Name
        /// alone; a null Name gives null.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
	#region Enums
		/// <summary>
		/// Explicit values run 0 to 8, with RGNTYPE_COUNTRY_ISO = 8 placed after
		/// RGNTYPE_JURISDICTION = 7.
		/// </summary>
		public enum RegionType
		{
			RGNTYPE_UNKNOWN = 0,
			RGNTYPE_REGION = 1,
			RGNTYPE_COUNTRY	= 2,
			RGNTYPE_COUNTRY_UN	= 3,
			RGNTYPE_COUNTRY_FIPS = 4,
			RGNTYPE_COUNTRY_EU = 5,
			RGNTYPE_COUNTRY_ELTADOR = 6,
			RGNTYPE_JURISDICTION = 7,
			RGNTYPE_COUNTRY_ISO = 8,
		}

		//-----------------------------------------------------------------
		// Routing options, these can be transfered from trip to trip
		
		/// <summary>
		/// Route types supported by the Trip API
		/// </summary>
		public enum TRouteType 
		{
			/// <summary>
			/// Implicit values from zero: RT_Quickest = 0 up to RT_MinETA = 4.
			/// </summary>
			RT_Quickest,
			RT_Shortest,
			RT_AvoidMajorRoads,
			RT_Economic,
			RT_MinETA
		};
      

		/// <summary>
		/// Implicit values: VT_Auto = 0, VT_Truck = 3, VT_Taxi = 10.
		/// </summary>
		public enum TVehType
		{	
			VT_Auto, 
			VT_Van, 
			VT_RV, 
			VT_Truck, 
			VT_Bus, 
			VT_TruckEdit, 
			VT_Motorcycle,
			VT_Bicycle,
			VT_Walking,
			VT_Carpool,
			VT_Taxi
		};
    
		public enum TTollType
		{ 
			/// <summary>
			/// TT_NoToll = 0, TT_Cash = 1, TT_Discount = 2.
			/// </summary>
			TT_NoToll,
			TT_Cash,
			TT_Discount
		};

		public enum TSeqType
		{ 
			ST_ThruAll,
			ST_DestFixed,
		};

		public enum TUnitsType
		{ 
			/// <summary>
			/// UT_Miles = 0 and UT_KMs = 1.
			/// </summary>
			UT_Miles,
			UT_KMs,
		}; 

		//-----------------------------------------------------------------
		// Per-stop Options
		public enum PerStopOption
		{ 
			/// <summary>
			/// Cost = 0 through OnDuty = 3.
			/// </summary>
			Cost,
			Time,
			Loaded,
			OnDuty,
		};


		//-----------------------------------------------------------------
		// Per-trip Options
		public enum PerTripOption
		{
			/// <summary>
			/// Sixty-seven members numbered by position, from TOP_RouteType = 0 and TOP_VehicleType
			/// = 1 to TOP_RoadSpeeds = 66; inserting one in the middle shifts every later code.
			/// </summary>
			TOP_RouteType, 
			TOP_VehicleType,
			TOP_RoundTrip,
			TOP_HubRouting,
			TOP_SeqType, 
			TOP_FavorAvoid,
			TOP_DistUnits,
			TOP_TakeABreak,
			TOP_BreakTime,
			TOP_BreakWaitTime,
			TOP_BorderWaitTime,
			TOP_RestrTrucks,
			TOP_TranslateAlias,
			TOP_StateOrder,
			TOP_FerryMiles,
			TOP_LoadedCost,
			TOP_EmptyCost,
			TOP_FirstStop,
			TOP_HazType,
			TOP_IntBordersOpen,
			TOP_CongestionZonesOpen,
			TOP_LowEmissionZonesOpen,
			TOP_TollAvoid,
			TOP_NationalNetwork,
			TOP_53FootRouting,
			TOP_AccessRule,
			TOP_CountriesAsStates,
			TOP_ScenicRoute,
			TOP_PropaneRestricted,
			TOP_TollAdjust,
			TOP_TollType,
			TOP_TollDiscounts,
			TOP_Length,
			TOP_Width,
			TOP_Height,
			TOP_Weight,
			TOP_WeightPerAxle,
			TOP_UseHwyOnly,
			TOP_TollClosed,
			TOP_FerryClosed,
			TOP_RVHeightRestr,
			TOP_RptCurrency,
			TOP_RptConvRate,
			TOP_TrkCfgUnits,
			TOP_TrkCfgOvPrmt,
			TOP_TrkCfgNumAxles,
			TOP_TrkRstrOnly,
			TOP_TrkCfgLCV,
			TOP_CountryAbrev,
			TOP_FuelUnits,
			TOP_FuelCost,
			TOP_MaintenenceCostLoaded,
			TOP_MaintenenceCostEmpty,
			TOP_CostTimeLoaded,
			TOP_CostTimeEmpty,
			TOP_GreenHouseGas,
			TOP_MPGCostLoaded,
			TOP_MPGCostEmpty,
			TOP_BucketType,
			TOP_TimeRestricted,
			TOP_SpecRstrForce,
			TOP_EntryDate,
			TOP_TimeZoneOption,
			TOP_TimeZoneSelected,
			TOP_DepartArrive,
			TOP_HourFormat,
			TOP_RoadSpeeds,
		};

		public enum RoadSpeedSet
		{
			/// <summary>
			/// RSS_Rural = 0 and RSS_Urban = 1.
			/// </summary>
			RSS_Rural,
			RSS_Urban,
		};

		/// <summary>
		/// Routing options reported for trip reports
		/// </summary>
		public enum TripOptChangeCode {
			TOCC_None,		// Setting is the same as last run
			TOCC_Reports,   // Setting changed effects reporting
			TOCC_Route      // Setting changed requiring reroute
		}

		/// <summary>Report types</summary>
		public enum TripReport
		{
			/// <summary>
			/// Explicit values 0 to 7, so each report keeps its number if members are reordered.
			/// </summary>
			Itinerary = 0,
			Detailed  = 1,
			StateMileage = 2,
			Mileage = 3,
			XML = 4,
			StreetName = 5,
			RoadType = 6,
			GetDist = 7
		};

		//-----------------------------------------------------------------
		// NA reporting timezones
		public enum NAZones
		{
			/// <summary>
			/// The two negative members sit outside the 0–8 run of named zones.
			/// </summary>
			Local = -2,
			System = -1,
			Hawaii = 0,
			Alaska = 1,
			Pacific = 2,
			Arizona = 3,
			Mountain = 4,
			Central = 5,
			Eastern = 6,
			Atlantic = 7,
			Newfoundland = 8
		};

		//-----------------------------------------------------------------
		// Toll Payment Types
		public enum TTollPaymentType 
		{
			/// <summary>
			/// Explicit values 0 to 31 for the 32 payment types; TP_MAX = 32 equals the number of
			/// members before it.
			/// </summary>
			TP_CASH					= 0,
			TP_407ETRTRANS			= 1,
			TP_BPASS				= 2,
			TP_CRUISECARD			= 3,
			TP_EPASS				= 4,
			TP_EPASSCANADA			= 5,
			TP_EXPRESSTOLL			= 6,
			TP_EZTAG				= 7,
			TP_EZPASS				= 8,
			TP_FASTLANE				= 9,
			TP_FASTRAK				= 10,
			TP_IPASS				= 11,
			TP_KTAG					= 12,
			TP_LAREDOTRADE			= 13,
			TP_MACPASS				= 14,
			TP_PALMETTO				= 15,
			TP_PIKEPASS				= 16,
			TP_SMARTTAG				= 17,
			TP_STRAITPASS			= 18,
			TP_SUNPASS				= 19, 
			TP_TOLLTAG				= 20,
			TP_TXTAG				= 21,
			TP_IZOOM				= 22,
			TP_GOODTOGO				= 23,
			TP_BREEZEBY				= 24,
			TP_EZPASS_WV			= 25,
			TP_GEAUXPASS			= 26,
			TP_GOPASS				= 27,
			TP_QUICKPASS			= 28,
			TP_CPASS				= 29,
			TP_LEEWAY				= 30,
			TP_WABASH				= 31,
			TP_MAX					= 32
		};

		//-----------------------------------------------------------------
		// Hazard types
		public enum THazType
		{	
			/// <summary>
			/// Invalid = -1 sits below None = 0, and the real hazard classes run 1 to 7.
			/// </summary>
			Invalid			= -1, 
			None            = 0, 
			General         = 1, 
			Explosive       = 2, 
			Inhalant        = 3, 
			Radioactive     = 4, 
			Caustic         = 5,
			Flammable       = 6,
			Harmful2Water   = 7 
		};
 
		//-----------------------------------------------------------------
		//
		// Address-geocoding interface
		//
		public enum PostcodeFilter
		{
			/// <summary>
			/// US = 0, Mexico = 1, and USAndMexico = 2 as its own value rather than a flag
			/// combination.
			/// </summary>
			US				= 0,
			Mexico			= 1,
			USAndMexico		= 2
		};

		public enum TM2MTime
		{
			/// <summary>
			/// Explicit values 0 to 5 with TM2M_Nominal as 0.
			/// </summary>
			TM2M_Nominal    = 0, 
			TM2M_AMRush     = 1, 
			TM2M_MidDay     = 2, 
			TM2M_PMRush     = 3, 
			TM2M_WkndDay    = 4, 
			TM2M_Night      = 5, 
		}; 
	#endregion

	#region Bitmasks
    //-----------------------------------------------------------------
    // Bitmask for filtering focus list based on favor/avoid actions
	[Flags]
    public enum AvoidFavorActions
    {
        /// <summary>
        /// Each action is its own bit, so they combine; for example Close | Favor = 0x3 and Favor |
        /// Detour = 0x12.
        /// </summary>
        Off         = 0,
        Close       = 0x1,
        Favor       = 0x2,
        RestrOvr    = 0x4,
        HazPermit   = 0x8,
        Detour      = 0x10
    };
	[Flags]
	public enum AvoidFavorMasks
	{
		/// <summary>
		/// CloseFavor 0x3 covers both the Close and Favor bits, and All 0x1F is the OR of all five
		/// action bits (1+2+4+8+16 = 31); a test such as (actions &amp; CloseFavor) != 0 matches
		/// either bit.
		/// </summary>
		CloseFavor	= 0x3,
		RestrOvr	= 0x4,
		HazPermit	= 0x8,
		Detour		= 0x10,
		All			= 0x1F
	};

    //-----------------------------------------------------------------
    // bitmask for report items
	[Flags]
    public enum ReportItems
    {
        /// <summary>
        /// Stops jumps to 0x100, leaving bits 0x8 through 0x80 unassigned.
        /// </summary>
        None            = 0x0,
        Miles           = 0x1,
        Time            = 0x2,
        Interchange     = 0x4,
        Stops           = 0x100,
    };

	[Flags]
    public enum PhraseModifier
    {
        /// <summary>
        /// AsIs = 0 sets no bits, so it leaves the phrase unchanged.
        /// </summary>
        AsIs                    = 0x0,
        CapFirstLetter          = 0x1,
        LowFirstLetter          = 0x2,
        PrependSpace            = 0x4,
        AppendPeriod            = 0x8,
        AppendSpace             = 0x10,
        Append2Spaces           = 0x20,
        AppendColon             = 0x40,
        AppendNewline           = 0x80,
        AppendQuestionMark      = 0x100,
        /// <summary>
        /// Sentence is 0x1 | 0x8 | 0x20 = 0x29: capitalise, then add a period and two spaces.
        /// </summary>
        Sentence                = CapFirstLetter | AppendPeriod | Append2Spaces
    };
	#endregion

	//-----------------------------------------------------------------
	// TripPermit callback function declarations
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int FPTRFlexXmlCallback(string name, string payload, int srcId);

	//-----------------------------------------------------------------
	//
	// Jurisdictions
	//
	public enum JurisdLevel
	{ 
		/// <summary>
		/// JURISD_ERROR is -1, and the implicit values that follow are JURISD_STATE = 0 and
		/// JURISD_COUNTRY = 1.
		/// </summary>
		JURISD_ERROR = -1,  
		JURISD_STATE,		
		JURISD_COUNTRY,
	};

}
