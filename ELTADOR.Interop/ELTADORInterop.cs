namespace ELTADOR.Interop
{
    using System;
    using System.Runtime.InteropServices;
    
    // Defines data structure that is used to transfer info regarding the legend to the Windows side
    //  via IPC channel.
    // WARNING: do not change without also changing LegendInfo defined in ELTADOR.Windows.EltadorInterop!
    [Serializable]
    public struct LegendInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public String legendName;
        public byte visible;
        public Int32 corner;
    };


    // All defined ENUM strings will be placed into the language files,
    // then referenced via their positional index in small C# helper methods
    // within the desktop application, so be sure to append new languages !!!

    // Update the legend strings in the language text file.
    public enum LanguageCode
    {
         ENUS,
         ENGB,
         DE,
         FR,
         ES,
         IT,
         ENAU,
         NL,
         SV,
         CS,
         DA,
         PT,
         NO,
         FI,
         EL,
         TR,
         PL,
         RU,
         AR,
         HU,
         SL,
         CA,
         BG,
         RO,
         ZHSI,
         ZH,
         HR,
         BZ,
         SR,
         SK,
         LS,
         TEST,
         
         // /* obsolete - do not remove these 4 */
         ALBANIAN,
         BASQUE,
         BELARUSIAN,
         BOSNIAN,
      
         // /* then new ones are inserted before the count */
         CHINESE_CANTONESE,
         ESTONIAN,
         GALICIAN,
         INDONESIAN_BAHASA,
         KOREAN,
         LATVIAN,
         LITHUANIAN,
         MACEDONIAN_SLAVIC,
         MALAY,
         MOLDOVAN,
         MONTENEGRIN,
         THAI,
         UKRAINIAN,
         WELSH,

         
         /// <summary>
         /// Equals the number of codes above it, because implicit numbering starts at 0 and rises
         /// by 1 with each name; with WELSH at 45, LANGCOUNT is 46.
         /// </summary>
         LANGCOUNT				/* This must ALWAYS be the last code, so we count language codes! */
    }


    // note that this enum is also defined in ALKIPC.h
    // hence you must also update this enum in that file!

    public enum RegionCode
    {
        /// <summary>
        /// Numbered implicitly from 0, so inserting or reordering a name renumbers everything after
        /// it; the order must stay the same as in the native definition.
        /// </summary>
        UNKNOWN,
        UK,
        France,
        DACH,
        Iberia,
        Scandinavia,
        Italy,
        BeNeLux,
        Russia,

        AlpsSki,
       
        Turkey,
        Albania,
        Belarus,
        Bosnia,
        Bulgaria,
        Croatia,
        Czech,
        Estonia,
        Gibraltar,
        Greece,
        Hungary,
        Latvia,
        Lithuania,
        Macedonia,
        Moldova,
        Montenegro,
        Poland,
        Romania,
        Serbia,
        Slovakia,
        Slovenia,
        Ukraine,

        Balkans,
       
        UkraineBelarus,
        CentralEU,
        EasternEU,
        WesternEU,
       
        US,
        Canada,
        Mexico,
       
        Australia,
        NewZealand,
       
        Bahrain,
        Kuwait,
        Oman,
        Qatar,
        UAE,
        SaudiArabia,
       
        Brazil,
        Argentina,
       
    };

    // only to be used internally by routemaster/safezone
    public enum RegionAbbrev
    {
        /// <summary>
        /// Values follow declaration order from 0, with Unknown as 0, the default for an unset
        /// field.
        /// </summary>
        Unknown,
        AF,
        AS,
        EU,
        NA,
        OC,
        SA,
        ME,
        SE,
    };

}
