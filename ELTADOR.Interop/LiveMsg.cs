/*
 * Declares Cdecl P/Invoke bindings into livemsg.dll for loading, parsing, reading and sending
 * traffic and traffic-request messages, plus the struct that one incident is copied into. Results
 * come back as int return values and out parameters. Many calls take an integer ID first, and raw
 * message bytes are handed over as an address and a length.
 */
namespace ELTADOR.Interop
{
    using System;
    using System.Runtime.InteropServices;

    public class LiveMsg
    {
        [DllImport("livemsg.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int Msg_TrafficLoad();
        /// <summary>
        /// pText goes through the custom marshaler named in the attribute instead of the default
        /// ANSI string conversion; cDir is a single char, marshalled by default as one ANSI byte.
        /// </summary>
        [DllImport("livemsg.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int Msg_TrafficAddIncident(int ID, int lNumber, char cDir, int lSeverity, int lUTCTime, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="ELTADOR.Interop.StringUtf8Marshaler")] string pText, int lDelayTime, int lType);
        [DllImport("livemsg.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int Msg_TrafficAddLatLong(int ID, int index, int lat, int lon);
        [DllImport("livemsg.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int Msg_TrafficGet(int ID, out int lNumIncidents, out int lSourceID);
        [DllImport("livemsg.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int Msg_TrafficGetIncident(int ID, int index, out Msg_Incident incident);
        [DllImport("livemsg.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int Msg_TrafficGetIncidentPoint(int parseID, int incidentIndex, int pointIndex, out int lat, out int lon);
        /// <summary>
        /// Both the buffer address and its length travel as 32-bit unsigned values, so pBytes must
        /// hold an address that fits in 32 bits.
        /// </summary>
        [DllImport("livemsg.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int Msg_TrafficParse(uint pBytes, uint bytes);
        [DllImport("livemsg.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int Msg_SendTraffic(int ID, int lDestID);
        [DllImport("livemsg.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int Msg_SendNoTrafficMsg(int lDestID);
        [DllImport("livemsg.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int Msg_TrafficReqLoad();
        /// <summary>
        /// pProdKey must be created with a capacity of at least maxProdKeyLen, since that number is
        /// the only bound the native side gets.
        /// </summary>
        [DllImport("livemsg.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int Msg_TrafficReqParse(uint pBytes, uint bytes, out int lNumPoints, out int lSourceID, out int iRequiresResp, System.Text.StringBuilder pProdKey, int maxProdKeyLen);
        [DllImport("livemsg.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int Msg_TrafficReqAddLatLong(int ID, int lat, int lon);
        [DllImport("livemsg.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int Msg_TrafficReqGetLatLong(int ID, int index, out int rLat, out int rLon);
        /// <summary>
        /// A bool parameter is marshalled by default as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("livemsg.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int Msg_SendTrafficReq(int ID, bool bSendSync, int lDestID);
        /// <summary>
        /// Unlike the other calls, which pass lat before lon, this one takes longitude first.
        /// </summary>
        [DllImport("livemsg.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int Msg_SendTrafficRadius(int lLon, int lLat, int lMilesRadius, int lDestID);
        [DllImport("livemsg.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int Msg_SortIncidents(int parseID, int lat, int lon);
        [DllImport("livemsg.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int Msg_TrafficRadiusParse(uint pBytes, uint bytes, out int lSourceID, out int lLat, out int lLong, out int lRadius, out int lGridCount, System.Text.StringBuilder pProdKey, int maxProdKeyLen);
        /// <summary>
        /// pGridIDs is passed as a pointer to its first element, so the caller must allocate it
        /// large enough for every ID written; nothing is returned to say how many were.
        /// </summary>
        [DllImport("livemsg.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern void Msg_TrafficRadiusGrids(uint pBytes, uint bytes, int[] pGridIDs);

        /// <summary>
        /// Filled by Msg_TrafficGetIncident. Fields are laid out in declaration order, so adding or
        /// reordering fields changes the layout the native side writes into.
        /// </summary>
        [Serializable]
        public struct Msg_Incident
        {
            public int m_lIncidentNumber;
            public int m_lIncidentSeverity;
            public int m_lUTCTime;
            /// <summary>
            /// m_cText is an inline fixed array of 255 (0xff) elements, not a pointer, and it sits
            /// between m_lUTCTime and m_cDir in the copied block.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=0xff)]
            public char[] m_cText;
            public char m_cDir;
            public int m_lIncidentPoints;
            public int m_lDelayTime;
            public int m_lIncidentType;
        }
    }
}
