using System;
using System.Collections.Generic;

namespace ELTADOR.CoPilot.Central.Business 
{
    /// <summary>
    /// Structure used to manage the CoPilot data region header
    /// information.
    /// </summary>
    public struct CoPilotDataRegion
    {
        /// <summary>
        /// Region ID
        /// </summary>
        public int RegionID;

        /// <summary>
        /// Data region map id
        /// </summary>
        public long MapID;

        /// <summary>
        /// CoPilot data region name
        /// </summary>
        public string RegionName;

        /// <summary>
        /// The qurater and year of the data region
        /// </summary>
        public string QuarterYear;

        /// <summary>
        /// The provider of the data in the data region
        /// </summary>
        public string Provider;

        /// <summary>
        /// String representation of a <see cref="CoPilotDataRegion"/> instance
        /// </summary>
        /// <returns>A string representation</returns>
        public override string ToString()
        {
            // RegionID and MapID are left out of this text, and QuarterYear is shown under the
            // label "Version". Null string fields print as empty text.
            return string.Format("Region: {0}, Version: {1}, Provider: {2}",
                RegionName, QuarterYear, Provider);
        }


    }

    /// <summary>
    /// CoPilot license information.
    /// </summary>
    public struct CoPilotLicense
    {
        /// <summary>
        /// Product key
        /// </summary>
        public string ProductKey;

        /// <summary>
        /// MAP/NAV unlock level
        /// </summary>
        public int UnlockLevel;

        /// <summary>
        /// MAP unlock level
        /// </summary>
        public int UnlockLevel2;

        /// <summary>
        /// License status
        /// </summary>
        public LicenseStatus Status;

        /// <summary>
        /// Activation status
        /// </summary>
        public ActivationStatus Active;

        /// <summary>
        /// Data region
        /// </summary>
        public DataRegionType DataRegionType;

        /// <summary>
        /// Collection of data regions
        /// </summary>
        public List<CoPilotDataRegion> DataRegions;

        /// <summary>
        /// String representation of a <see cref="CoPilotLicense"/> instance
        /// </summary>
        /// <returns>A string representation</returns>
        public override string ToString()
        {
            // DataRegions must be assigned before this is called. A default-constructed struct
            // leaves it null. Copies of the struct share the same list instance.
            return string.Format("Type: {0}, Activated: {1}, Data regions: {2}",
                DataRegionType, Active, this.DataRegions.Count);
        }

    }

}
