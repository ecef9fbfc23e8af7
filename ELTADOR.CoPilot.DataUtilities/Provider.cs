using System;
using System.Collections.Generic;
using ELTADOR.Interop;

namespace ELTADOR.CoPilot.DataUtilities
{
    /// <summary>
    /// Defines Carving modes that determine what maps to Carve.
    /// The Enum explanations are self explanatory.
    /// </summary>
    public enum CarvingMode
    {
        /// <summary>
        /// User entry via GUI.
        /// </summary>
        GUI
        ,
        /// <summary>
        /// Carve all data from a full supported mapset.
        /// </summary>
        Full
        ,
        /// <summary>
        /// Carve all data within x-radius of point.
        /// </summary>
        Radius
        ,
        /// <summary>
        /// Carve all data from a single (sub-continent) mapset.
        /// </summary>
        MapSet
        ,
        /// <summary>
        /// Carve all data within a 1us box geometry.
        /// </summary>
        Box
        ,
        /// <summary>
        /// Pack the generated UTX into a PDS file.
        /// </summary>
        PackPDS
        ,
        /// <summary>
        /// Unpack the generated PDS file.
        /// </summary>
        UnPackPDS
    }

    /// <summary>
    /// List of supported major regions.
    /// </summary>
    public enum MapSetMajorRegionID
    {
        /// <summary>
        /// These values are fixed numbers. MIDDLE_EAST is set to 327, and SOUTHEAST_ASIA follows it
        /// as 328.
        /// </summary>
        AFRICA = 1,
        ASIA,
        EUROPE,
        NORTH_AMERICA,
        OCEANIA,
        SOUTH_AMERICA,
        MIDDLE_EAST = 327,
        SOUTHEAST_ASIA
    }

    public enum MapSetType
    {
        FULL_REGION,
        MAJOR_REGION,
        MINOR_REGION
    }

    /// <summary>
    /// Fixed index positions within a grid level that allow specific Grids to be carved 
    /// from the full country Slexicon file.
    /// </summary>
    [Flags]
    public enum GridLevels : long
    {
        /// <summary>
        /// Only the top two bits of the 32-bit value select the level (0 to 3). GridLevel0 is zero,
        /// so a flags test for it always succeeds.
        /// </summary>
        GridLevel0 = 0X00000000,
        GridLevel1 = 0x40000000,
        GridLevel2 = 0x80000000,
        GridLevel3 = 0xC0000000
    }

}
