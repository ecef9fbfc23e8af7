using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;

namespace ELTADOR.Interop
{
    /// <summary>
    /// Declarations for the native trip engine. Callers create a trip, set its options and stops,
    /// run or optimise it, and then read its reports. The int tripID returned by Trip_New is the
    /// handle passed to every per-trip call.
    /// </summary>
    public class Trip
    {

        /// <summary>
        /// The name is relative, so the normal Windows DLL search order resolves it.
        /// </summary>
        protected const string _tripPath = @"trip.dll";

        //
        // AF_ link sets
        //
        [DllImport(_tripPath, EntryPoint = "AF_LinkSetSetFileName")]
        public static extern void AF_LinkSetSetFileName(uint setID,  string pFileName);
        /// <summary>
        /// Link sets are addressed by the uint set ID that AF_LinkSetAdd returns. Assign the file
        /// name and region to that ID after adding the set.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "AF_LinkSetSetRegnID")]
        public static extern void AF_LinkSetSetRegnID(uint setID, string pRegionID);
        [DllImport(_tripPath, EntryPoint = "AF_LinkSetAdd")]
        public static extern uint AF_LinkSetAdd(string pName);
        [DllImport(_tripPath, EntryPoint = "AF_LinkCount")]
        public static extern int AF_LinkCount();

        /// <summary>
        /// These are masks over AFTypes bits. AF_CloseFavorMask (0x03) covers both AF_Close (1) and
        /// AF_Favor (2), and AF_AllMask is 0x03|0x04|0x08|0x10 = 0x1F.
        /// </summary>
        public enum AFMask : int
        {
            /// <summary>
            /// The masks must stay aligned with the AFTypes bit values below, because AF_LinkDelete
            /// uses them to pick which flags to clear.
            /// </summary>
            AF_CloseFavorMask = 0x03,
            AF_RestrOvrMask = 0x04,
            AF_HazPermitMask = 0x08,
            AF_DetourMask = 0x10,
            AF_AllMask = (AF_CloseFavorMask | AF_RestrOvrMask | AF_HazPermitMask | AF_DetourMask)
        };

        // Define the different types of selections for route calc
        public enum AFTypes : int
        {
            /// <summary>
            /// Every value except AF_Off is a single bit, which is why the AFMask entries can
            /// select them.
            /// </summary>
            AF_Off          = 0,
            AF_Close        = 1,
            AF_Favor        = 2,
            AF_RestrOvr     = 4,
            AF_HazPermit    = 8,
            AF_Detour       = 16
        };
        /// <summary>
        /// Valid indexes run from 0 up to AF_LinkCount() minus one.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "AF_LinkGet")]
        public static extern int AF_LinkGet
        (
            int index,
            out uint setID,
            out uint groupID, 
            out uint grid, 
            out ushort link,              
            out AFTypes AFType
        );
        /// <summary>
        /// bool is marshalled as a 4-byte Win32 BOOL by default.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "AF_LinkDelete")]
        public static extern bool AF_LinkDelete(UInt32 setID, UInt32 grid, ushort link, AFMask afMask);
        [DllImport(_tripPath, EntryPoint = "AF_LinkSetReadAll")]
        public static extern int AF_LinkSetReadAll(string pszPath, string pszIndexFile);
        [DllImport(_tripPath, EntryPoint = "AF_LinkSetFind")]
        public static extern int AF_LinkSetFind(string setName);
        /// <summary>
        /// bOnOff is marshalled as a 4-byte BOOL, and setID comes from AF_LinkSetAdd or
        /// AF_LinkSetFind.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "AF_LinkSetActivate")]
        public static extern int AF_LinkSetActivate(uint setID, bool bOnOff);
        [DllImport(_tripPath, EntryPoint = "AF_LinkSetCount")]
        public static extern int AF_LinkSetCount();
        /// <summary>
        /// This writes every link set under pszPath, paired with the index file, so
        /// AF_LinkSetReadAll can read the same pair back.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "AF_LinkSetWriteAll")]
        public static extern int AF_LinkSetWriteAll(string pszPath, string pszIndexFile);

        [DllImport(_tripPath, EntryPoint = "AF_RouteAdd")]
        public static extern int AF_RouteAdd(int routeNum, string stateAbbrev, AFTypes afType);
        [DllImport(_tripPath, EntryPoint = "AF_RouteRead")]
        public static extern int AF_RouteRead(string pszPath, string pszFile);
        [DllImport(_tripPath, EntryPoint = "AF_RouteWrite")]
        public static extern int AF_RouteWrite(string pszPath, string pszFile);

        [DllImport(_tripPath, EntryPoint = "AF_StateRead")]
        public static extern int AF_StateRead(string pszPath, string pszFile);


        /// <summary>
        /// Generates a IndexRecord report, returns a counter
        /// </summary>
        /// <returns></returns>
        [DllImport(_tripPath, EntryPoint = "Trip_RptGenCondensed")]
        public static extern int Trip_RptGenCondensed(
            Int32 LtripID,
            Int32 bGen
        );

        /// <summary>
        /// Returns count of stops in the route
        /// </summary>
        /// <returns></returns>
        [DllImport(_tripPath, EntryPoint = "Trip_StopCount")]
        public static extern int Trip_StopCount(
            Int32 LtripID
        );

        /// <summary>
        /// Stops the rules of routing and reports from being re-run if not needed
        /// </summary>
        /// <returns></returns>
        [DllImport(_tripPath, EntryPoint = "Trip_Invalidate")]
        public static extern int Trip_Invalidate(
            int LtripID,
            int TripOptionChangeCode
        );

        /// <summary>
        /// New report type
        /// </summary>
        public enum RptTypes
        {
            // Not used
            RptItinerary,
            /// <summary>
            /// These values are passed to the report functions as a plain int, so each entry's
            /// position is its code. Add new entries only before RptMax and never reorder them.
            /// </summary>
            RptDetailed,

            // Called when the Miles by state button is pressed
            RptStateMileage,
            /// <summary>
            /// Values in this enum are implicit, counting from RptItinerary = 0. That makes
            /// RptMileage 3.
            /// </summary>
            RptMileage,

            // Used in TripOptimize.cpp so not renamed
            RptXML,

            // Total Distance by street name
            RptStreetName,
            /// <summary>
            /// RptMax marks the end of the list and is not a report type.
            /// </summary>
            RptRoadType,
            // Defines the end of enum.
            RptMax
        };

        /// <summary>
        /// TripAPI defined constants, converts a number based on units in the options.
        /// </summary>
        public const double KILOMETERS_PER_MILE = 1.609344;

        /// <summary>
        /// The DD_SHOW flags are single bits that can be combined. For example, DD_SHOW_MILES |
        /// DD_SHOW_TOTAL gives 0x09.
        /// </summary>
        public const int DD_SHOW_MILES = 0x01;
        public const int DD_SHOW_TIME = 0x02;
        public const int DD_SHOW_INTER = 0x04;
        public const int DD_SHOW_TOTAL = 0x08;

        //
        // Defines the version of the structures used by the Trip DLL, these must remain the SAME for all 
        // versions of McTripAPI!!!
        //
        public const int iRouteType = 0;
        /// <summary>
        /// The numbering is implicit, so RT_Shortest is 1. That matches iShortest below.
        /// </summary>
        public enum TRouteType : int
        {
            RT_Quickest = 0,
            RT_Shortest
        };

        /// <summary>
        /// iPractical and iShortest equal TRouteType.RT_Quickest and RT_Shortest.
        /// </summary>
        public const int iPractical = 0;
        public const int iShortest = 1;

        /// <summary>
        /// State Name and Road type definitions
        /// </summary>
        public enum RoadClass : int
        {
            /// <summary>
            /// The ordinals run from 0 (RC_CLOSED) to 9 (RC_MAX) and are passed as roadType to
            /// Trip_GetRoadSpeed, so the order matters.
            /// </summary>
            RC_CLOSED,
            RC_INTERSTATE,
            RC_INTERSTATE_NORAMPS,
            RC_DIVIDED,
            RC_PRIMARY,
            RC_FERRY,
            RC_SECONDARY,
            RC_RAMP,
            RC_LOCAL,
            RC_MAX
        };

        /// <summary>
        /// RSS_Rural is 0 and RSS_Urban is 1.
        /// </summary>
        public enum RoadSpeedSet : int
        {
            RSS_Rural,
            RSS_Urban
        };

        /// <summary>
        /// iRouteType (0), iVehType (1) and iUnits (6) equal the PerTripOption codes TOP_RouteType,
        /// TOP_VehicleType and TOP_DistUnits.
        /// </summary>
        public const int iVehType = 1;
        /// <summary>
        /// The values are implicit, so VT_Truck is 3. That is the value iTruck holds.
        /// </summary>
        public enum TVehType : int
        {
            VT_Auto = 0,			// Normal auto, calc the same as van
            VT_Van,			// Same as auto
            VT_RV,			// Rv, uses RV restrictions, avoids tunels
            VT_Truck,
            VT_Bus,
            /// <summary>
            /// Never use this value as the vehicle-type option of a trip.
            /// </summary>
            VT_TruckEdit		// Note: The trip setting should never be set to this option
            // This option is a aused internaly to 
            // determine the editing of the Truck
        };

        /// <summary>
        /// Equals TVehType.VT_Truck.
        /// </summary>
        public const int iTruck = 3;

        /// <summary>
        /// Distance-unit option code. Its value is given by TUnitsType: 0 for miles, 1 for
        /// kilometres.
        /// </summary>
        public const int iUnits = 6;
        public enum TUnitsType : int
        {
            UT_Miles = 0,
            UT_KMs
        };

        public const int iBordersOpen = 18;

        public const int iTollAvoid = 19;
        public const int iNational = 20;

        public const int ifoot53 = 21;

        public const int iHazType = 17;

        // Types of hazardous materials a truck may be carrying.
        public enum THazType : int
        {
            /// <summary>
            /// The ordinals run from 0 to 6 and are sent as an int option value, so keep the order.
            /// </summary>
            HazType_None = 0,
            HazType_General,
            HazType_Explosive,
            HazType_Inhalant,
            HazType_Radioactive,
            HazType_Caustic,
            HazType_Flammable
        };

        //----------------------------------------------------------------------------
        // defines for IO Manager
        //----------------------------------------------------------------------------
        public enum TSeqType : int
        {
            /// <summary>
            /// ST_DestFixed (1) keeps the destination as the last stop.
            /// </summary>
            ST_ThruAll = 0,
            ST_DestFixed
        };
        public enum TTollType : int
        {
            /// <summary>
            /// TT_Discount is 2.
            /// </summary>
            TT_NoToll = 0,
            TT_Cash,
            TT_Discount,
        };

        public enum TM2MTime : int
        {
            /// <summary>
            /// The implicit ordinals run from 0 (TM2M_Nominal) to 5 (TM2M_Night).
            /// </summary>
            TM2M_Nominal = 0,
            TM2M_AMRush,
            TM2M_MidDay,
            TM2M_PMRush
            , TM2M_WkndDay
            , TM2M_Night
        };

        /// <summary>
        /// These are declared as long even though trip IDs cross the boundary as int, so cast them
        /// when passing them to a native call.
        /// </summary>
        public const long DefaultTripID = -1;
        public const long DefaultStopID = -1;

        /// <summary>
        /// Each option ID is its position in this list, counted from 0, and is passed straight to
        /// Trip_SetOption and Trip_GetOption. Inserting or removing an entry shifts every later
        /// code. Add new entries only at the end.
        /// </summary>
        public enum PerTripOption : int
        {
            /// <summary>
            /// With the implicit numbering, TOP_DistUnits is 6, TOP_FirstStop is 17 and TOP_HazType
            /// is 18.
            /// </summary>
            TOP_RouteType = 0,      //!< Route type - Practical or Shortest
            TOP_VehicleType,        //!< Vehicle type - Car or Truck
            TOP_RoundTrip,          //!< Round trip - boolean
            TOP_HubRouting,         //!< Hub Routing: Not currently used.  - boolean
            TOP_SeqType,            //!< Sequence type - Thru all stops or destination fixed as last stop
            TOP_FavorAvoid,         //!< Favor and Avoid Turned - boolean
            TOP_DistUnits,          //!< Distance units - Miles or Kilometers
            TOP_TakeABreak,         //!< Want to take a break - boolean
            TOP_BreakTime,          //!< Time of break 0-24. - int
            TOP_BreakWaitTime,      //!< Duration of break - int
            TOP_BorderWaitTime,     //!< Wait at border : Not currently used.  - int
            TOP_RestrTrucks,        //!< Restrict trucks by weight or hazmat - boolean
            TOP_TranslateAlias,     //!< Translate Aliases - boolean
            TOP_StateOrder,         // Used for Preferred State Ordering - boolean
            TOP_FerryMiles,         //!< Max miles to travel on ferry.
            TOP_LoadedCost,         //!< Loaded cost. - int
            TOP_EmptyCost,          // Empty cost. - int
            TOP_FirstStop,          // First stop: Not currently used. 
            TOP_HazType,            // Truck hazard type. - Int
            TOP_IntBordersOpen,     // Avoid/Favor International borders.  - boolean
            TOP_CongestionZonesOpen, // Avoid/Favor Congested Zones.  - boolean
            TOP_TollAvoid,          // Toll avoidance. - boolean
            TOP_NationalNetwork,    // Honor national network restrictions. - boolean
            TOP_53FootRouting,      // Avoid/Favor 53 foot trailer routing.  - boolean
            TOP_CountriesAsStates,  // Treat countries as states.- boolean
            TOP_ScenicRoute,        // Use Scenic route - boolean
            TOP_PropaneRestricted,  // Propane or NBC Restricted
            TOP_TollAdjust,         // Toll addition factor
            TOP_UrbanAdjust,        // Urban area factor - percentage increase or decrease
            TOP_ScenicAdjust,       // Scenic area adjustment factor - percentage increase or decrease
            TOP_TollType,           // TOP_TollType
            TOP_TollDiscounts,      // Ignore passed in discounts and use this index id instead.
            TOP_M2MRouting,         //!< Transmit2MTA Routing Code
            TOP_M2MTime,            //!< -Transmit2MTA Time of Day

            /// <summary>
            /// The truck dimension codes continue the implicit count, so their numbers depend on
            /// every entry above them.
            /// </summary>
            TOP_Length,             // Truck length
            TOP_Width,              // Truck width
            TOP_Height,             // Truck height
            TOP_Weight,             // Truck weight

            // v8.1
            TOP_UseHwyOnly,         // Use Highways only
            TOP_TollClosed,         // Not valid
            TOP_FerryClosed,        // Not valid

            TOP_RVHeightRestr,      // Respect overhead restrictions for RVs?

            TOP_RptCurrency,        // What unit of currency to use for reports.
            TOP_RptConvRate,        // Currency Conversion rate.

            // v9.0 new Truck Config parameters
            TOP_TrkCfgUnits,        // ELTADOR.Trip.TUnitsType - what units we are using.
            TOP_TrkCfgOvPrmt,       // ELTADOR.Trip.Config_TopOvrPermitRestar - if we are respecting any of the overhead-permit restrictions.
            TOP_TrkCfgNumAxles,     // Integer.  Obsoleted.  Replaced by TruckAxles
            TOP_TrkCfgLCV,          // ELTADOR.Trip.Config_LCVRespectRestrictions - how to respect LCV restrictions.

        };
        /// <summary>
        /// These options hold several values each. Set and read them one slot at a time with
        /// Trip_SetOptionArray and Trip_GetOptionArray, passing the index.
        /// </summary>
        public enum PerTripOptionArray : int
        {   //!< These options must be configured into an array
            /// <summary>
            /// The index for this array is a RoadClass ordinal.
            /// </summary>
            TOPA_RoadWeightAdjust = 0,      //!< Road closings index by percentage increase or decrease.
            TOPA_DefRoadSpeedRural,         // TOPA_DefRoadSpeedRuralUrban
            TOPA_DefRoadSpeedUrban          //!< Array of road speeds used in congested areas.
        };

        /// <summary>
        /// Stop options are read back as int but are set through an Int64 parameter.
        /// </summary>
        public enum PerStopOption : int
        {
            SOP_Cost = 0,   //!< Cost of airfare for a particular stop
            SOP_Time = 1,    //!< Flight Time.
            SOP_Loaded = 2,     //!< Freight Loaded
            SOP_OnDuty = 3      //!< Drivers on Duty
        };

        /// <summary>
        /// Converts the duration to a hour-minute pair.
        /// </summary>
        /// <param name="Duration"></param>
        /// <param name="DurHours"></param>
        /// <param name="DurMinutes"></param>
        /// <returns></returns>
        [DllImport(_tripPath, EntryPoint = "Trip_ConvertDuration")]
        public static extern int Trip_ConvertDuration(
            int Duration, // Duration to convert.
            ref int DurHours, // Hours
            ref int DurMinutes); // Minutes for this Duration.

        /// <summary>
        /// Returns a semicolon separated lat-long pair at milepost <param name="miles" /> with in trip 
        /// <param name="tripID" />, including shape points if <param name="useShpPts" /> is true.
        /// </summary>
        /// <param name="tripID"> trip identifier </param>
        /// <param name="miles"> milepost identifier </param>
        /// <param name="location"> output location of the specified milepost. a semicolon separated lat-long pair.</param>
        /// <param name="useShpPts"> use shape points in the calculation.</param>
        /// <returns></returns>
        [DllImport(_tripPath, EntryPoint = "Trip_LatLongAtMiles")]
        public static extern int Trip_LatLongAtMiles(
            int tripID, // Trip identifier
            int miles, // Milepost identifier, milepost is a distance.
            StringBuilder location, // Process output.
            bool useShpPts); //Use shape points.


        /// <summary>
        /// Version 8.0: Sets the defaults for route options; to be called only once used to be called every time trip_new was called!
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_SetOptionsToDefault")]
        public static extern void Trip_SetOptionsToDefault();

        /// <summary>
        /// vehlocation is a plain string marshalled with the default ANSI conversion.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_SetDefault")]
        public static extern int Trip_SetDefault(string vehlocation);

        /// <summary>
        /// The option value is always an int. Enumerated options take the ordinal of their enum,
        /// and boolean options take 0 or 1.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_SetOption")]
        public static extern int Trip_SetOption(int tripID, Trip.PerTripOption optionID, int value);

        /// <summary>
        /// Returns the option value directly as an int, so no separate status code comes back.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_GetOption")]
        public static extern int Trip_GetOption(int tripID, Trip.PerTripOption optionID);

        /// <summary>
        /// index selects the slot within the array option; see PerTripOptionArray.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_SetOptionArray")]
        public static extern int Trip_SetOptionArray(int tripID, Trip.PerTripOptionArray optionID, int index, int value);

        /// <summary>
        /// Uses the same slot index as Trip_SetOptionArray.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_GetOptionArray")]
        public static extern int Trip_GetOptionArray(int tripID, Trip.PerTripOptionArray optionID, int index);

        // trip statistics: Distance
        [DllImport(_tripPath, EntryPoint = "Trip_GetDistance")]
        public static extern int Trip_GetDistance(int tripID);

        /// <summary>
        /// Version 8.0: Actual Trip Calc
        /// </summary>
        /// <returns></returns>
        [DllImport(_tripPath, EntryPoint = "Trip_Run")]
        public static extern int Trip_Run(
                    int tripID,
            	    IntPtr UpdateProgMeter_MustBeNull
                    );

        // version 9.0: Non-callback version
        // returns -1: The number of bounds do not match (Software should not call optimize with trips that have fewer than 3 stops)
        //          0: Success
        //          1: Unknown
        //          2: no route
        //          3: no route found
        //          4: ferry lost
        //          5: disconnected stop(s) found
        //          6: reset stop(s) to too far away
        [DllImport(_tripPath, EntryPoint = "Trip_Run2")]
        public static extern int Trip_Run2(int tripID );

        /// <summary>
        /// Gets the line of report data, fills it in a buffer, in UTF8 encoding format.
        /// </summary>
        /// <param name="rptType"></param>
        /// <param name="tripID"></param>
        /// <param name="index"></param>
        /// <param name="buffer"></param>
        /// <param name="buflen"></param>
        /// <returns></returns>
        [DllImport(_tripPath, EntryPoint = "Trip_RptGetHdrLine")]
        public static extern int Trip_RptGetHdrLine(
            int rptType,
            int tripID,
            int index,
            StringBuilder buffer, int buflen
        );

        /// <summary>
        /// Gets the value for a particular report and index.  Buffer is in char format.
        /// Also report filter utf8 to deal with yh,thouls symbol. --Temp
        /// </summary>
        /// <param name="rptType"></param>
        /// <param name="tripID"></param>
        /// <param name="index"></param>
        /// <param name="buffer"></param>
        /// <param name="buflen"></param>
        /// <returns></returns>
        [DllImport(_tripPath, EntryPoint = "Trip_RptGetLine")]
        public static extern int Trip_RptGetLine(
            int rptType,
            int tripID,
            int index,
            StringBuilder buffer, int buflen
        );

        /// <summary>
        /// Gets the value for a particular report and index.  Buffer is in wchar_t format.
        /// Doesn't filter utf8 string, so yuan and thousand symbol will be translated correctly
        /// based on the the local of the text in SQL.
        /// </summary>
        /// <param name="rptType"></param>
        /// <param name="tripID"></param>
        /// <param name="index"></param>
        /// <param name="buffer"></param>
        /// <param name="buflen"></param>
        /// <returns>The lenght of bytes copied to the buffer.
        /// It won't exceed buflen.</returns>
        [DllImport(_tripPath, EntryPoint = "Trip_RptGetLineW",
                   CharSet = CharSet.Unicode)]
        public static extern int Trip_RptGetLineW(
            int rptType,
            int tripID,
            int index,
            StringBuilder buffer, int buflen
        );

        // Returns the information for a particular leg in the trip in a report.
        [DllImport(_tripPath, EntryPoint = "Trip_RptGetLegData")]
        public static extern int Trip_RptGetLegData(
            int tripID,
            int iLeg,
            ref int pLegDist,
            ref int pTotDist,
            ref int pLegCost,
            ref int pTotCost,
            ref int pLegTime,
            ref int pTotTime,
            ref int pLegToll,
            ref int pTotToll);

        // Gets number of header lines in the report specified.
        [DllImport(_tripPath, EntryPoint = "Trip_RptNumHdrLines")]
        public static extern int Trip_RptNumHdrLines(
            int rptType,
            int tripID
        );

        // Gets the total number of lines in the IndexRecord report,
        // IndexRecord report is generated as part of the calc process.
        [DllImport(_tripPath, EntryPoint = "Trip_RptNumLines")]
        public static extern int Trip_RptNumLines(
            int rptType,
            int tripID,
            IntPtr UpdateProgMeter_MustBeNull
        );

        // Gets the total distance and time at a particular stop point, used by the UI
        // when adding stops.
        [DllImport(_tripPath, EntryPoint = "Trip_RptGetTotalDistAndTime")]
        public static extern int Trip_RptGetTotalDistAndTime(
        int tripID,
        int nStopIndex,
        ref double pDist,
        ref int pHrs,
        ref int pMin
        );

        /// <summary>
        /// The rectangle corners are returned through the four ref ints, and the int result is the
        /// status.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_RptGetLineRect")]
        public static extern int Trip_RptGetLineRect(
            int rptType,
            int tripID,
            int index,
            ref int X1,
            ref int Y1,
            ref int X2,
            ref int Y2
        );

        /// <summary>
        /// istatenum is passed by ref, so the native side reads it and may also write it back.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_RptGetStateData")]
        public static extern int Trip_RptGetStateData(
            int tripID,
            ref int istatenum,
            ref double pTotal,
            ref double pTollDist,
            ref double pFree,
            ref double pFerry,
            ref double pTollAmount
        );

        //! Determines if the current location is on route, and returns the closest stop index.
        [DllImport(_tripPath, EntryPoint = "Trip_CalcOOR")]
        public static extern int Trip_CalcOOR(
            int tripID,
            string vehlocation,
            ref int nextstopindex
        );

        //! Returns the total Duration for the Trip -Added 11/30/07
        [DllImport(_tripPath, EntryPoint = "Trip_GetDuration")]
        public static extern int Trip_GetDuration(
            int tripID
        );

        //
        // Trip Management
        //
        [DllImport(_tripPath, EntryPoint = "Trip_New")]
        public static extern int Trip_New([MarshalAs(UnmanagedType.LPWStr)]string idString);

        /// <summary>
        /// This overload calls the one above with an empty ID string.
        /// </summary>
        public static int Trip_New()
        {
            return Trip_New(string.Empty);
        }

        /// <summary>
        /// Releases the trip handle. Do not use the tripID for any later call.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_Delete")]
        public static extern void Trip_Delete(
            int tripID
        );

        /// <summary>
        /// The trip is written to the file set by Trip_SetFileName, so set the name first.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_Write")]
        public static extern void Trip_Write(
            int tripID
        );

        /// <summary>
        /// The file name set here is the one Trip_Write and Trip_Read use.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_SetFileName")]
        public static extern void Trip_SetFileName(
            int tripID,
            string filename
        );

        /// <summary>
        /// The trip is read from the file set earlier with Trip_SetFileName.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_Read")]
        public static extern int Trip_Read(
            int tripID
        );

        //
        // Stop operations
        //
        [DllImport(_tripPath, EntryPoint = "Trip_StopAdd")]
        public static extern int Trip_StopAdd(
            int tripID,
            ref StopInfo stopinfo
        );

        /// <summary>
        /// StopInfo is passed by reference, so its managed layout must match the native structure
        /// exactly.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_StopInsert")]
        public static extern void Trip_StopInsert(
            int tripID,
            int index,
            ref StopInfo stopinfo
        );

        /// <summary>
        /// This replaces the stop at index, counted from 0 up to Trip_StopCount minus one.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_StopReplace")]
        public static extern void Trip_StopReplace(
            int tripID,
            int index,
            ref StopInfo stopinfo
        );

        /// <summary>
        /// Both indexes must refer to existing stops.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_StopExchange")]
        public static extern void Trip_StopExchange(
            int tripID,
            int index1,
            int index2
        );

        /// <summary>
        /// Removing a stop shifts the index of every later stop down by one.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_StopDelete")]
        public static extern void Trip_StopDelete(
            int tripID,
            int index
        );

        /// <summary>
        /// Clears every stop but keeps the trip and its options.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_StopDeleteAll")]
        public static extern void Trip_StopDeleteAll(
            int tripID
        );

        /// <summary>
        /// Each StringBuilder receives a parsed part of the address, so give each one enough
        /// capacity for its part.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_AddStopStr")]
        public static extern int Trip_AddStopStr(
            int tripID,
            string StopStr,
            StringBuilder zip,
            StringBuilder City,
            StringBuilder State,
            StringBuilder Adr
        );

        /// <summary>
        /// Retrieves the details of the stop.
        /// </summary>
        /// <param name="tripID"></param>
        /// <param name="index"></param>
        /// <param name="stopinfo"></param>
        /// <returns></returns>
        /// <see cref="Trip_StopGetOption"/>
        [DllImport(_tripPath, EntryPoint = "Trip_StopGet")]
        public static extern int Trip_StopGet(
            int tripID,
            int index,
            ref StopInfo stopinfo
        );

        /// <summary>
        /// Call this first to size the buffer for Trip_FmtReport, using the same options,
        /// delimiters and Res53.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_GetReportLen")]
        public static extern int Trip_GetReportLen(
            int tripID,
            int options,
            string coldelim,
            string lindelim,
            bool Res53
        );

        /// <summary>
        /// numbytes must not exceed the capacity of buffer. Use the length returned by
        /// Trip_GetReportLen.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_FmtReport")]
        public static extern int Trip_FmtReport(
            int tripID,
            int options,
            StringBuilder buffer,
            int numbytes,
            string coldelim,
            string lindelim,
            bool Res53
        );

        /// <summary>
        /// Values for the TripOptionChangeCode argument of Trip_Invalidate: 0 for none, 1 for
        /// reports, 2 for route.
        /// </summary>
        public enum TripOptChangeCode : int
        {
            TOCC_None,
            TOCC_Reports,
            TOCC_Route
        };

        /// <summary>
        /// The progress pointer must be IntPtr.Zero.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_Optimize")]
        public static extern int Trip_Optimize(
                    int tripID,
            	    IntPtr UpdateProgMeter_MustBeNull
        );

        /// <summary>
        /// The marshalled delegate stays alive only while this call runs. Hold a reference to it if
        /// the native side may call it later.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_Optimize_Legacy")]
        public static extern int Trip_Optimize_Legacy(
            int tripID,
            FPTRProgessCallback UpdateProgMeter
        );

        /// <summary>
        /// id takes the PerStopOption codes 0 to 3. stopIndex is counted from 0.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_StopGetOption")]
        public static extern int Trip_StopGetOption(
            int tripID,
            int stopIndex,
            Trip.PerStopOption id
        );

        /// <summary>
        /// The value is marshalled as a 64-bit integer.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_StopSetOption")]
        public static extern int Trip_StopSetOption(
            int tripID,
            int stopIndex,
            Trip.PerStopOption id,
            Int64 value
        );

        /// <summary>
        /// With the default ANSI charset, the char type is marshalled as a single byte.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "AF_SetAvoidFavor")]
        public static extern int AF_SetAvoidFavor(
            [MarshalAs(UnmanagedType.LPWStr)]string idString,
            string state,
            UInt32 route,
            char type
            );

        /// <summary>
        /// idString and state are sent as UTF-16, while the other string imports in this class use
        /// the default ANSI conversion.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_SetCustomRoadSpeed")]
        public static extern int Trip_SetCustomRoadSpeed(
            int tripID,
            [MarshalAs(UnmanagedType.LPWStr)]string idString,
            [MarshalAs(UnmanagedType.LPWStr)]string state,
            UInt32 route,
            UInt32 set,
            UInt32 speed
            );

        /// <summary>
        /// roadType takes a RoadClass ordinal, and set is RSS_Rural or RSS_Urban.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_GetRoadSpeed")]
        public static extern int Trip_GetRoadSpeed(
            int tripID,
            RoadSpeedSet set,
            int stateCode,
            int roadType
            );

        /// <summary>
        /// The EntryPoint string must keep the exported spelling, whatever the method is named.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_SetLangauge")]
        public static extern int Trip_SetLangauge(
            int tripID,
            LanguageCode lang
            );

        /// <summary>
        /// The name is marshalled as an ANSI string.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_SetName")]
        public static extern void Trip_SetName(
            int tripID,
            string name
            );

        /// <summary>
        /// Copies only the options, from tripFrom into tripID.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_CopyOptions")]
        public static extern void Trip_CopyOptions(
            int tripID,
            int tripFrom
            );

        /// <summary>
        /// The argument order is destination first, then source.
        /// </summary>
        [DllImport(_tripPath, EntryPoint = "Trip_Copy")]
        public static extern void Trip_Copy(
            int tripIDCopyTo,
            int tripIDCopyFrom
            );
    }
}
