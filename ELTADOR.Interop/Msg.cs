/*
 * Wraps the native libraries msg.dll, livemsg.dll and razormsg.dll for managed callers. It
 * supplies message ID, action, button and ID-type constants, the enums that cross the boundary,
 * and P/Invoke declarations for starting up, registering callbacks, parsing, queueing and sending
 * messages. Incoming messages arrive as a 32-bit address and a byte count. The struct constructors
 * copy those bytes into a managed array through CopyMessage, then walk the array with a running
 * offset, lifting each field out through a short-lived unmanaged block. Two managed wrappers,
 * Msg_SendTravelTimeUpdates and TT_GetMonumentsInRect, pack or unpack a struct array in one
 * unmanaged block around the matching native call, then free it.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace ELTADOR.Interop
{
	/// <summary>
	/// Constants, decoders and native entry points for the messaging libraries. The decoders read
	/// the wire layout field by field from a copied buffer, so field order in each struct must
	/// match the order the bytes arrive in.
	/// </summary>
	public class Msg
	{
		/// <summary>
		/// Button codes run from 1 to 12 with no gaps, and ButtonCaption covers exactly this range.
		/// A code added here needs its own case there, or it reads back as "UNKNOWN".
		/// </summary>
		public const int MSG_BTN_USERDEF1 = 1;
		public const int MSG_BTN_USERDEF2 = 2;
		public const int MSG_BTN_USERDEF3 = 3;
		public const int MSG_BTN_USERDEF4 = 4;
		public const int MSG_BTN_YES = 5;
		public const int MSG_BTN_NO = 6;
		public const int MSG_BTN_ACCEPT = 7;
		public const int MSG_BTN_DECLINE = 8;
		public const int MSG_BTN_OK = 9;
		public const int MSG_BTN_CANCEL = 10;
		public const int MSG_BTN_DEFER = 11;
		public const int MSG_BTN_NEED_INFO = 12;

		/// <summary>
		/// Action codes 0 to 9 all fit in the low byte, which is what leaves room for the
		/// MSG_ACTOPT_ flags below. MSG_ACTION_NONE is 0, so a zeroed action field reads as no
		/// action.
		/// </summary>
		public const int MSG_ACTION_NONE = 0;
		public const int MSG_ACTION_INSERT = 1;
		public const int MSG_ACTION_REPLACE = 2;
		public const int MSG_ACTION_DELETE = 3;
		public const int MSG_ACTION_INS_UPDT = 4;
		public const int MSG_ACTION_READ = 5;
		public const int MSG_ACTION_EXECUTE = 6;
		public const int MSG_ACTION_REQUEST = 7;
		public const int MSG_ACTION_RESPONSE = 8;
		public const int MSG_ACTION_APPEND = 9;

		/// <summary>
		/// These option flags sit at 0x100 and above, clear of the action codes 0 to 9, so they can
		/// be OR'd onto an action value and masked off again.
		/// </summary>
		public const int MSG_ACTOPT_NOCONFIRM = 0x100;
		/// <summary>
		/// Worked example: MSG_ACTION_REPLACE | MSG_ACTOPT_NOCONFIRM is 0x102, and masking that
		/// with 0xFF gives back 2. The largest combination, 0x1000 | 0x100 | 9 = 0x1109, still fits
		/// in the Int16 m_nAction field of Msg_Header.
		/// </summary>
		public const int MSG_ACTOPT_OPTIMIZE = 0x1000;

		public const int MSG_IDT_CPPRO = 0;
		public const int MSG_IDT_POSFREQ = 1;
		public const int MSG_IDT_STARTTRIP = 2;
		public const int MSG_IDT_STOPTRIP = 3;
		public const int MSG_IDT_MSGCOMPRESS = 19;

		/// <summary>
		/// The top three bits of an ID give its type. Values are 0xE0000000 for the mask, 0 for an
		/// account, 0x20000000 for a fleet and 0x40000000 for a user; masking an ID and comparing
		/// with the ID_TYPE_ constants gives its kind.
		/// </summary>
		public const int ID_MASK = -536870912;
		/// <summary>
		/// For example, an ID of 0x40000123 masked with ID_MASK gives 0x40000000, which equals
		/// ID_TYPE_USER; the low 29 bits play no part in the type. ID_MASK is written as a negative
		/// int because 0xE0000000 is above int.MaxValue and cannot be an int literal without an
		/// unchecked cast.
		/// </summary>
		public const int ID_TYPE_ACCOUNT = 0;
		public const int ID_TYPE_FLEET = 0x20000000;
		public const int ID_TYPE_USER = 0x40000000;

		/// <summary>
		/// Every nonzero message ID here has 0xF1 in its top byte, so the values exceed
		/// int.MaxValue and are declared uint. That matches the UInt32 m_lMsgID of Msg_Header and
		/// the UInt32 message ID taken by Msg_SetCallback, Msg_UpdateOptions and Msg_ParserAdd.
		/// MSG_ID_UNKNOWN is 0, the value a zeroed header reads as.
		/// </summary>
		public const uint MSG_ID_UNKNOWN = 0;
		public const uint MSG_ID_Version = 0xF1000000;
		public const uint MSG_ID_System = 0xF1000100;
		public const uint MSG_ID_UserIDs = 0xF1000101;
		public const uint MSG_ID_Login = 0xF1000102;
		public const uint MSG_ID_Disconnect = 0xF1000103;
		public const uint MSG_ID_Ping = 0xF1000104;
		public const uint MSG_ID_Response = 0xF1000107;
		public const uint MSG_ID_UserLogin = 0xF1000109;
		public const uint MSG_ID_LicStatusReq = 0xF1000112;
		public const uint MSG_ID_LicStatusRsp = 0xF1000113;
		public const uint MSG_ID_Acknowledge = 0xF1000114;
		public const uint MSG_ID_GenericData = 0xF1000115;
		public const uint MSG_ID_ConnectionsRsp = 0xF1000117;
		public const uint MSG_ID_LiveCheckReq = 0xF1000120;
		public const uint MSG_ID_LiveCheckRsp = 0xF1000121;
		public const uint MSG_ID_LoginEx = 0xF1000129;
		public const uint MSG_ID_ErrStatus = 0xF10001FF;
		public const uint MSG_ID_Tracking = 0xF1000200;
		public const uint MSG_ID_Position = 0xF1000201;
		public const uint MSG_ID_Trip = 0xF1000206;
		public const uint MSG_ID_ETA = 0xF1000207;
		public const uint MSG_ID_Panic = 0xF1000283;
		public const uint MSG_ID_PositionLog = 0xF1000286;
		public const uint MSG_ID_PositionLogRsp = 0xF1000287;
		public const uint MSG_ID_PositionLogCfg = 0xF1000288;
		public const uint MSG_ID_TripOrigDest = 0xF1000289;
		public const uint MSG_ID_Guidance = 0xF1000300;
		public const uint MSG_ID_Grid = 0xF1000302;
		public const uint MSG_ID_TraceBack = 0xF1000303;
		public const uint MSG_ID_RouteCoords = 0xF1000304;
		public const uint MSG_ID_Segments = 0xF1000309;
		public const uint MSG_ID_ReportBody = 0xF100030B;
		public const uint MSG_ID_Summary = 0xF100030F;
		public const uint MSG_ID_GridRect = 0xF1000318;
		public const uint MSG_ID_TrackingNumber = 0xF1000900;
		public const uint MSG_ID_TrackingNumbersReq = 0xF1000901;
		public const uint MSG_ID_TrackingNumberEdit = 0xF1000903;
		public const uint MSG_ID_TrackingNumberEmail = 0xF1000904;
		public const uint MSG_ID_TrackingNumberDelete = 0xF1000905;
		public const uint MSG_ID_Text = 0xF1000500;
		public const uint MSG_ID_TextDialog = 0xF1000502;
		public const uint MSG_ID_TextVar = 0xF1000503;
		public const uint MSG_ID_Traffic = 0xF1000700;
		public const uint MSG_ID_Incidents = 0xF1000701;
		public const uint MSG_ID_IncidentRsp = 0xF1000702;
		public const uint MSG_ID_IncidentReq = 0xF1000703;
		public const uint MSG_ID_TrafficRadius = 0xF1000704;
		public const uint MSG_ID_NoTraffic = 0xF1000705;
		public const uint MSG_ID_TravelTime = 0xF1000B00;
		public const uint MSG_ID_NewMon2Mon = 0xF1000B02;
		public const uint MSG_ID_NewMonRoute = 0xF1000B03;
		public const uint MSG_ID_NewMonRouteCosts = 0xF1000B04;
		public const uint MSG_ID_TravelTimeUpdateReq = 0xF1000B05;
		public const uint MSG_ID_TravelTimeUpdates = 0xF1000B06;
		/// <summary>
		/// The IDs from 0xF1000F00 to 0xF1000F15 form one unbroken run, each value one higher than
		/// the last. The constant names, not declaration order, decide which value goes on the
		/// wire.
		/// </summary>
		public const uint MSG_ID_BuddyMsg = 0xF1000F00;
		public const uint MSG_ID_BuddyListReq = 0xF1000F01;
		public const uint MSG_ID_BuddyListRsp = 0xF1000F02;
		public const uint MSG_ID_BuddyOptionsChangeReq = 0xF1000F03;
		public const uint MSG_ID_BuddyOptionsChangeRsp = 0xF1000F04;
		public const uint MSG_ID_BuddyStatesReq = 0xF1000F05;
		public const uint MSG_ID_BuddyStatesRsp = 0xF1000F06;
		public const uint MSG_ID_BuddyPositionsReq = 0xF1000F07;
		public const uint MSG_ID_BuddyPositionsRsp = 0xF1000F08;
		public const uint MSG_ID_BuddyInvitation = 0xF1000F09;
		public const uint MSG_ID_BuddyInviteReq = 0xF1000F0A;
		public const uint MSG_ID_BuddyInviteRsp = 0xF1000F0B;
		public const uint MSG_ID_BuddyAliasChangeReq = 0xF1000F0C;
		public const uint MSG_ID_BuddyAliasChangeRsp = 0xF1000F0D;
		public const uint MSG_ID_BuddyTextDialog = 0xF1000F0E;
		public const uint MSG_ID_BuddyAddNew = 0xF1000F0F;
		public const uint MSG_ID_LiveLinkVisibilityReq = 0xF1000F10;
		public const uint MSG_ID_LiveLinkVisibilityRsp = 0xF1000F11;
		public const uint MSG_ID_BuddyDeleteReq = 0xF1000F12;
		public const uint MSG_ID_BuddyDeleteRsp = 0xF1000F13;
		public const uint MSG_ID_BuddyTrip = 0xF1000F14;
		public const uint MSG_ID_LiveLinkMsgAck = 0xF1000F15;

		/// <summary>
		/// Connection event codes passed as the int eEvent of Msg_ConnEvent. The values follow
		/// declaration order starting at 0.
		/// </summary>
		public enum eConnEventType
		{
			CET_Connecting, 
			CET_Connected, 
			CET_Disconnecting, 
			CET_Disconnected,
			CET_Receiving,
			CET_Sending,
		};

		/// <summary>
		/// Bit values, so user types can be combined.
		/// </summary>
		public enum eUserType
		{ 
			/// <summary>
			/// Combined types are built with OR, for example UT_Monitor | UT_Storage gives 0x0A.
			/// Testing for one type therefore means masking with its bit, not comparing for
			/// equality. The enum has no Flags attribute, so ToString on a combined value prints
			/// the number rather than member names.
			/// </summary>
			UT_Client = 0x01, 
			UT_Monitor = 0x02, 
			UT_Gateway = 0x04, 
			UT_Storage = 0x08, 
			UT_Web = 0x10, 
			UT_TravelTime = 0x80,
			UT_Simulator = 0x100,
		};

		/// <summary>
		/// Values start at 1, so default(eDeviceType), which is 0, matches no named member. Code
		/// that leaves a field unset passes a value outside this list.
		/// </summary>
		public enum eDeviceType
		{
			DT_Standard = 1, 
			DT_Pocket = 2,
			DT_Tablet = 3, 
            DT_Browser = 4, 
            DT_Phone = 5,
		};

		/// <summary>
		/// Like eDeviceType, numbering starts at 1, so a zero-initialised login type names no
		/// member.
		/// </summary>
		public enum eLoginType
		{
			LT_Account = 1, 
			LT_Anonymous = 2, 
			LT_AccountTracking = 3,
		};

		/// <summary>
		/// Tells the native side which calling convention to use when invoking the supplied
		/// callbacks.
		/// </summary>
		public enum eConvention
		{
			/// <summary>
			/// The chosen value goes to the native side next to each callback passed to
			/// Msg_StartUp, Razor_StartUp, Msg_SetCallback and Msg_UpdateOptions. It has to agree
			/// with how the delegate type is declared, or the stack is unbalanced on every
			/// callback.
			/// </summary>
			cnv_default = 0,
			cnv_cdecl = 1,
			cnv_stdcall = 2,
		};

		/// <summary>
		/// Maps a button code to its fixed caption. Codes outside 1 to 12 give "UNKNOWN" rather
		/// than throwing.
		/// </summary>
		public static string ButtonCaption(int id)
		{
			// The cases use the MSG_BTN_ constants rather than literals, so if a code is
			// renumbered, its caption follows it. The captions are fixed English strings and do
			// not depend on any message content.
			switch (id)
			{
				case MSG_BTN_USERDEF1:
					return "CHOICE1";
				case MSG_BTN_USERDEF2:
					return "CHOICE2";
				case MSG_BTN_USERDEF3:
					return "CHOICE3";
				case MSG_BTN_USERDEF4:
					return "CHOICE4";
				case MSG_BTN_YES:
					return "YES";
				case MSG_BTN_NO:
					return "NO";
				case MSG_BTN_ACCEPT:
					return "ACCEPT";
				case MSG_BTN_DECLINE:
					return "DECLINE";
				case MSG_BTN_OK:
					return "OK";
				case MSG_BTN_CANCEL:
					return "CANCEL";
				case MSG_BTN_DEFER:
					return "DEFER";
				case MSG_BTN_NEED_INFO:
					return "NEED INFO";
				default:
					return "UNKNOWN";
			}
		}

		/// <summary>
		/// Copies a native message into a managed buffer of at least minBytes. Only nBytes are
		/// copied, so any fixed-size field past the end of a short message reads back as zero
		/// instead of running off the array. For example, a 30-byte message decoded as Msg_Position
		/// (38-byte minimum) leaves the last 8 bytes zero. The native address travels as a UInt32
		/// value and is widened to a pointer here.
		/// </summary>
		private static byte[] CopyMessage(UInt32 pData, UInt32 nBytes, int minBytes)
		{
			// Both values are widened to long before Math.Max, so a large nBytes cannot go
			// negative against the int minimum.
			byte[] bytes = new byte[Math.Max((long)nBytes, (long)minBytes)];
			// Only nBytes are copied, so array slots past nBytes keep the zero they were allocated
			// with. The UInt32 address goes through long, so it is zero-extended rather than
			// sign-extended before it becomes an IntPtr. For example, 0x80000000 stays positive in
			// a 64-bit process.
			Marshal.Copy((IntPtr)(long)pData, bytes, 0, (int)nBytes);
			// The array returned is never shorter than minBytes, which lets each decoder read all
			// of its fixed fields without checking nBytes first.
			return bytes;
		}

		/// <summary>
		/// C# structs default to sequential layout, so the two Int32 fields marshal to 8 bytes,
		/// longitude at offset 0 and latitude at 4. The decoders step over exactly that much after
		/// reading it.
		/// </summary>
		[Serializable]
		public struct Msg_LatLong
		{
			public Int32 m_lLongitude; 
			public Int32 m_lLatitude;

			/// <summary>
			/// The parameters are latitude then longitude, but the fields are stored longitude
			/// first. Field order is the marshalled layout, so keep it; only the constructor
			/// argument order is swapped.
			/// </summary>
			public Msg_LatLong( Int32 lLat, Int32 lLon )
			{
				this.m_lLongitude = lLon;
				this.m_lLatitude = lLat;
			}
		};

		[Serializable]
		public struct Msg_TimeStamp
		{
			/// <summary>
			/// Three Int32 fields give a 12-byte layout, which is the stride Msg_NewRoute and
			/// Msg_NewMon2Mon advance by for each timestamp. Msg_Position does not embed this
			/// struct; it holds its own date and time fields and a two-byte offset.
			/// </summary>
			public Int32 m_lUTCDate;	
			public Int32 m_lUTCTime;	
			public Int32 m_lTimeZoneOffset;

			/// <summary>
			/// Values are stored as given, with no range check; any bad parts only show up when
			/// GetDateTime falls back to its default.
			/// </summary>
			public Msg_TimeStamp( Int32 date, Int32 time, Int32 offSet )
			{
				this.m_lUTCDate = date;
				this.m_lUTCTime = time;
				this.m_lTimeZoneOffset = offSet;
			}

			/// <summary>
			/// Builds the date as DDMMYY and the time as HHMMSS, with a zero offset. For example,
			/// 2023-06-15 14:30:05 gives 150623 and 143005, the same layout GetDateTime reads.
			/// </summary>
			public Msg_TimeStamp(DateTime dt)
			{
				// Only the last two digits of the year are kept. With the century rule in
				// GetDateTime, years 1981 to 2080 round-trip, but 2085 is stored as 85 and reads
				// back as 1985. The Kind of dt is ignored, so a local time is stored as it stands
				// with no conversion to UTC.
				this.m_lUTCDate = dt.Day * 10000 + dt.Month * 100 + dt.Year % 100;
				this.m_lUTCTime = dt.Hour * 10000 + dt.Minute * 100 + dt.Second;
				// The offset is always zero here, whatever time zone dt came from.
				this.m_lTimeZoneOffset = 0;
			}


			/// <summary>
			/// Reads m_lUTCDate as DDMMYY and m_lUTCTime as HHMMSS. For example, 150623 and 143005
			/// give 15 June 2023, 14:30:05. Two-digit years above 80 map to the 1900s and all
			/// others to the 2000s, so 80 itself becomes 2080. Any out-of-range part makes the
			/// DateTime constructor throw; the empty catch then leaves dt at its default of 1
			/// January 0001.
			/// </summary>
			public DateTime GetDateTime()
			{
				// This default value is what the method returns if any part is out of range, so
				// callers can test for DateTime.MinValue.
				DateTime dt = new DateTime();

				try
				{
					int lYear = m_lUTCDate % 100;
					if (lYear > 80)
						lYear += 1900;
					else
						lYear += 2000;

					// Both month and day are cut to two digits with % 100. For 150623 the month is
					// 1506 % 100 = 6 and the day is 15 % 100 = 15.
					int lMonth = (m_lUTCDate / 100) % 100;
					int lDay = (m_lUTCDate / 10000) % 100;
							
					// Hours take every digit above the last four, so a time of 253000 gives 25,
					// and the DateTime constructor then throws.
					int lHours = m_lUTCTime / 10000;
					// Subtracting the hour part gives the same minutes as (m_lUTCTime / 100) % 100
					// for any non-negative time. For 143005 this is 1430 - 1400 = 30.
					int lMin = m_lUTCTime / 100 - lHours * 100;
					int lSec = m_lUTCTime % 100;

					// The result has DateTimeKind.Unspecified, and m_lTimeZoneOffset is not
					// applied.
					dt = new DateTime(lYear, lMonth, lDay, lHours, lMin, lSec);
				}
				catch {}

				return dt;
			}
		};

		[Serializable]
		public struct Msg_Header
		{
			/// <summary>
			/// Marshalled, the header is 16 bytes: three 4-byte IDs, two chars and an Int16.
			/// Structs default to CharSet.Ansi, so each char marshals as one byte, not the two
			/// bytes of a managed char. Every decoder relies on this 16-byte size when it advances
			/// past the header.
			/// </summary>
			public UInt32 m_lMsgID;		
			/// <summary>
			/// Source and destination IDs are signed ints, so they can be masked with ID_MASK and
			/// compared with the ID_TYPE_ constants without any cast.
			/// </summary>
			public int m_lSrcID;	
			public int m_lDestID;

			public char m_BroadcastMode;
			public char m_nAckFlag;
			public Int16 m_nAction;
		};

		[Serializable]
		public struct Msg_Disconnect
		{
			public Msg_Header m_Header;
			public Int32 m_DisconID;

			public Msg_Disconnect( UInt32 pData, UInt32 nBytes )
			{
				// Header first, then the disconnect ID directly after it. The buffer is padded to
				// at least 20 bytes.
				int headerSize = Marshal.SizeOf(typeof(Msg_Header));
				byte[] bytes = CopyMessage(pData, nBytes, headerSize + Marshal.SizeOf(typeof(Int32)));
				int pos = 0;
				// PtrToStructure reads only unmanaged memory, so each field is first copied from
				// the managed array into a fresh AllocHGlobal block, converted, and then the block
				// is freed. Every decoder in this class repeats these four steps for each field.
				IntPtr pHeader = Marshal.AllocHGlobal(headerSize);
				Marshal.Copy(bytes, pos, pHeader, headerSize);
				m_Header = (Msg_Header)Marshal.PtrToStructure(pHeader, typeof(Msg_Header));
				// pos advances by the marshalled header size of 16, so the disconnect ID comes
				// from bytes 16 to 19.
				pos += Marshal.SizeOf(m_Header);
				Marshal.FreeHGlobal(pHeader);

				int intSize = Marshal.SizeOf(typeof(Int32));
				IntPtr pDisconID = Marshal.AllocHGlobal(intSize);
				Marshal.Copy(bytes, pos, pDisconID, intSize);
				m_DisconID = (Int32)Marshal.PtrToStructure(pDisconID, typeof(Int32));
				Marshal.FreeHGlobal(pDisconID);
			}
		};

		[Serializable]
		public struct Msg_GenericData
		{
			public Msg_Header m_Header;
			public Int32 m_identifier;
			public Int32 m_payload;
			public Int32 m_requestID;

			/// <summary>
			/// Decodes the header, identifier and payload. The request ID is optional on the wire.
			/// </summary>
			public Msg_GenericData( UInt32 pData, UInt32 nBytes )
			{
				int headerSize = Marshal.SizeOf(typeof(Msg_Header));
				// The minimum buffer is 16 + 3 * 4 = 28 bytes, so the request-ID slot at bytes 24
				// to 27 exists in the copy even when the message ends at 24 bytes.
				byte[] bytes = CopyMessage(pData, nBytes, headerSize + 3 * Marshal.SizeOf(typeof(Int32)));
				int pos = 0;
				IntPtr pHeader = Marshal.AllocHGlobal(headerSize);
				Marshal.Copy(bytes, pos, pHeader, headerSize);
				m_Header = (Msg_Header)Marshal.PtrToStructure(pHeader, typeof(Msg_Header));
				pos += Marshal.SizeOf(m_Header);
				Marshal.FreeHGlobal(pHeader);

				int intSize = Marshal.SizeOf(typeof(Int32));

				IntPtr pIdentifier = Marshal.AllocHGlobal(intSize);
				Marshal.Copy(bytes, pos, pIdentifier, intSize);
				m_identifier = (Int32)Marshal.PtrToStructure(pIdentifier, typeof(Int32));
				// After the identifier, pos is 20; the payload read below takes bytes 20 to 23 and
				// leaves pos at 24.
				pos += intSize;
				Marshal.FreeHGlobal(pIdentifier);

				IntPtr pPayload = Marshal.AllocHGlobal(intSize);
				Marshal.Copy(bytes, pos, pPayload, intSize);
				m_payload = (Int32)Marshal.PtrToStructure(pPayload, typeof(Int32));
				pos += intSize;
				Marshal.FreeHGlobal(pPayload);

				m_requestID = 0;
				// 24 is the 16-byte header plus identifier and payload. Only longer messages carry
				// a request ID, otherwise it stays 0.
				if (nBytes > 24)
				{
					// A message of 25 to 27 bytes also takes this branch. The missing bytes come
					// from the zeroed padding, so on a little-endian machine only the low bytes of
					// the request ID come from the message. For example, with 26 bytes, bytes 24
					// and 25 are real and 26 and 27 are zero.
					IntPtr pRequestID = Marshal.AllocHGlobal(intSize);
					Marshal.Copy(bytes, pos, pRequestID, intSize);
					m_requestID = (Int32)Marshal.PtrToStructure(pRequestID, typeof(Int32));
					Marshal.FreeHGlobal(pRequestID);
				}
			}
		};

		[Serializable]
		public struct Msg_NewRoute
		{
			public Msg_Header m_Header;
			/// <summary>
			/// The position and timestamp are nested structs, each read as one block, so their own
			/// field order is the wire order too: longitude before latitude, then date, time and
			/// offset.
			/// </summary>
			public Msg_LatLong m_LatLong;
			public Msg_TimeStamp m_TimeStamp;
			public Int32 m_nextMonID;

			/// <summary>
			/// Decodes header, position, 12-byte timestamp and next monument ID. The minimum buffer
			/// is 16+8+12+4 = 40 bytes.
			/// </summary>
			public Msg_NewRoute( UInt32 pData, UInt32 nBytes )
			{
				int headerSize = Marshal.SizeOf(typeof(Msg_Header));
				byte[] bytes = CopyMessage(pData, nBytes, headerSize + Marshal.SizeOf(typeof(Msg_LatLong)) + Marshal.SizeOf(typeof(Msg_TimeStamp)) + Marshal.SizeOf(typeof(Int32)));
				int pos = 0;
				IntPtr pHeader = Marshal.AllocHGlobal(headerSize);
				Marshal.Copy(bytes, pos, pHeader, headerSize);
				m_Header = (Msg_Header)Marshal.PtrToStructure(pHeader, typeof(Msg_Header));
				pos += Marshal.SizeOf(m_Header);
				Marshal.FreeHGlobal(pHeader);

				int latLongSize = Marshal.SizeOf(typeof(Msg_LatLong));
				IntPtr pLatLong = Marshal.AllocHGlobal(latLongSize);
				Marshal.Copy(bytes, pos, pLatLong, latLongSize);
				m_LatLong = (Msg_LatLong)Marshal.PtrToStructure(pLatLong, typeof(Msg_LatLong));
				pos += Marshal.SizeOf(m_LatLong);
				Marshal.FreeHGlobal(pLatLong);

				int timeStampSize = Marshal.SizeOf(typeof(Msg_TimeStamp));
				IntPtr pTimeStamp = Marshal.AllocHGlobal(timeStampSize);
				Marshal.Copy(bytes, pos, pTimeStamp, timeStampSize);
				m_TimeStamp = (Msg_TimeStamp)Marshal.PtrToStructure(pTimeStamp, typeof(Msg_TimeStamp));
				// After the header, position and timestamp, pos has moved 16, 24 and then 36, so
				// the next monument ID is read from bytes 36 to 39.
				pos += Marshal.SizeOf(m_TimeStamp);
				Marshal.FreeHGlobal(pTimeStamp);

				m_nextMonID = 0;
				// This call leaves pos at 40, exactly the padded buffer length, so the decoder
				// ends at the end of the copy.
				MarshalCopy(bytes, ref pos, out m_nextMonID);
			}

			/// <summary>
			/// Reads one Int32 at pos and advances pos by four bytes. The caller's pos must stay in
			/// step with the wire layout.
			/// </summary>
			public void MarshalCopy(byte[] bytes, ref int pos, out int ml)
			{
				int size = Marshal.SizeOf(typeof(Int32));
				IntPtr pValue = Marshal.AllocHGlobal(size);
				Marshal.Copy(bytes, pos, pValue, size);
				ml = (int)Marshal.PtrToStructure(pValue, typeof(Int32));
				// Marshal.SizeOf on the boxed int is 4, so pos moves by the same width that was
				// copied.
				pos += Marshal.SizeOf(ml);
				Marshal.FreeHGlobal(pValue);
			}
		};

		[Serializable]
		public struct Msg_NewMon2Mon
		{
			public Msg_Header m_Header;
			public Msg_TimeStamp m_prevTimeStamp;
			public Msg_TimeStamp m_currTimeStamp;
			public Int32 m_prevMonID;
			public Int32 m_currMonID;
			public Int32 m_nextMonID;
			public Int32 m_code;

			/// <summary>
			/// Decodes header, two timestamps and four ints in wire order: previous, current, next
			/// monument ID, then code. The minimum buffer is 16+24+16 = 56 bytes.
			/// </summary>
			public Msg_NewMon2Mon( UInt32 pData, UInt32 nBytes )
			{
				int headerSize = Marshal.SizeOf(typeof(Msg_Header));
				byte[] bytes = CopyMessage(pData, nBytes, headerSize + 2 * Marshal.SizeOf(typeof(Msg_TimeStamp)) + 4 * Marshal.SizeOf(typeof(Int32)));
				int pos = 0;
				IntPtr pHeader = Marshal.AllocHGlobal(headerSize);
				Marshal.Copy(bytes, pos, pHeader, headerSize);
				m_Header = (Msg_Header)Marshal.PtrToStructure(pHeader, typeof(Msg_Header));
				pos += Marshal.SizeOf(m_Header);
				Marshal.FreeHGlobal(pHeader);

				int timeStampSize = Marshal.SizeOf(typeof(Msg_TimeStamp));

				IntPtr pPrevTimeStamp = Marshal.AllocHGlobal(timeStampSize);
				Marshal.Copy(bytes, pos, pPrevTimeStamp, timeStampSize);
				m_prevTimeStamp = (Msg_TimeStamp)Marshal.PtrToStructure(pPrevTimeStamp, typeof(Msg_TimeStamp));
				// Offsets for this message: header 0 to 15, previous timestamp 16 to 27, current
				// timestamp 28 to 39, then the four ints at 40, 44, 48 and 52.
				pos += Marshal.SizeOf(m_prevTimeStamp);
				Marshal.FreeHGlobal(pPrevTimeStamp);

				IntPtr pCurrTimeStamp = Marshal.AllocHGlobal(timeStampSize);
				Marshal.Copy(bytes, pos, pCurrTimeStamp, timeStampSize);
				m_currTimeStamp = (Msg_TimeStamp)Marshal.PtrToStructure(pCurrTimeStamp, typeof(Msg_TimeStamp));
				pos += Marshal.SizeOf(m_currTimeStamp);
				Marshal.FreeHGlobal(pCurrTimeStamp);

				// The out fields are zeroed first because a struct constructor must assign every
				// field before calling an instance method such as MarshalCopy.
				m_prevMonID = 0;
				m_currMonID = 0;
				m_nextMonID = 0;
				m_code = 0;
				// The four calls must stay in wire order. All four values are Int32, so swapping
				// two lines would silently swap their values rather than fail.
				MarshalCopy(bytes, ref pos, out m_prevMonID);
				MarshalCopy(bytes, ref pos, out m_currMonID);
				MarshalCopy(bytes, ref pos, out m_nextMonID);
				MarshalCopy(bytes, ref pos, out m_code);
			}

			public void MarshalCopy(byte[] bytes, ref int pos, out int ml)
			{
				int size = Marshal.SizeOf(typeof(Int32));
				IntPtr pValue = Marshal.AllocHGlobal(size);
				Marshal.Copy(bytes, pos, pValue, size);
				ml = (int)Marshal.PtrToStructure(pValue, typeof(Int32));
				pos += Marshal.SizeOf(ml);
				Marshal.FreeHGlobal(pValue);
			}
		};

		[Serializable]
		public struct Msg_Position
		{
			public Msg_Header m_Header;
			public Msg_LatLong m_LatLong;
			/// <summary>
			/// Heading and speed are unsigned two-byte values. The time zone offset here is an
			/// Int16, narrower than the Int32 offset in Msg_TimeStamp.
			/// </summary>
			public UInt16 m_HeadingX10;
			public UInt16 m_SpeedX10;
			public Int32 m_lUTCDate;
			public Int32 m_lUTCTime;
			public Int16 m_lTimeZoneOffset;

			/// <summary>
			/// Decodes a position report. The time field is two bytes wide in the 36-byte form and
			/// four bytes otherwise, so the offset of every later field depends on nBytes.
			/// </summary>
			public Msg_Position( UInt32 pData, UInt32 nBytes )
			{
				int headerSize = Marshal.SizeOf(typeof(Msg_Header));
				// The minimum is 16 + 8 + 4 + 8 + 2 = 38 bytes, sized for the four-byte time. In
				// the 36-byte form, the last two bytes of the copy are padding.
				byte[] bytes = CopyMessage(pData, nBytes, headerSize + Marshal.SizeOf(typeof(Msg_LatLong)) + 2 * Marshal.SizeOf(typeof(UInt16)) + 2 * Marshal.SizeOf(typeof(Int32)) + Marshal.SizeOf(typeof(Int16)));
				int pos = 0;
				IntPtr pHeader = Marshal.AllocHGlobal(headerSize);
				Marshal.Copy(bytes, pos, pHeader, headerSize);
				m_Header = (Msg_Header)Marshal.PtrToStructure(pHeader, typeof(Msg_Header));
				pos += Marshal.SizeOf(m_Header);
				Marshal.FreeHGlobal(pHeader);

				int latLongSize = Marshal.SizeOf(typeof(Msg_LatLong));
				IntPtr pLatLong = Marshal.AllocHGlobal(latLongSize);
				Marshal.Copy(bytes, pos, pLatLong, latLongSize);
				m_LatLong = (Msg_LatLong)Marshal.PtrToStructure(pLatLong, typeof(Msg_LatLong));
				pos += Marshal.SizeOf(m_LatLong);
				Marshal.FreeHGlobal(pLatLong);

				// Every field has to be assigned before the instance MarshalCopy calls below are
				// allowed inside the constructor.
				m_HeadingX10 = 0;
				m_SpeedX10 = 0;
				m_lUTCDate = 0;
				m_lUTCTime = 0;
				m_lTimeZoneOffset = 0;
				// These reads take bytes 24 to 25, 26 to 27 and 28 to 31. The out field's type
				// picks the overload: ushort for the first two, int for the date.
				MarshalCopy(bytes, ref pos, out m_HeadingX10);
				MarshalCopy(bytes, ref pos, out m_SpeedX10);
				MarshalCopy(bytes, ref pos, out m_lUTCDate);
				// 36 bytes is header 16 + lat/long 8 + heading and speed 4 + date 4 + short time 2
				// + offset 2. Any other length is read with a four-byte time, for a 38-byte
				// layout.
				if (nBytes == 36)
				{
					short shortTime;
					// The short time is sign-extended into the Int32 field.
					MarshalCopy(bytes, ref pos, out shortTime);
					m_lUTCTime = shortTime;
				}
				else
				{
					MarshalCopy(bytes, ref pos, out m_lUTCTime);
				}
				// In the 36-byte layout, the time sits at 32 to 33 and the offset at 34 to 35. In
				// the 38-byte layout, the time is at 32 to 35 and the offset at 36 to 37. Any
				// length other than 36, including a shorter one, takes the 38-byte layout, and
				// missing bytes read as zero.
				MarshalCopy(bytes, ref pos, out m_lTimeZoneOffset);
			}

			/// <summary>
			/// The overloads read 2- or 4-byte values at pos and advance pos by that size. The out
			/// type chosen at the call site decides how many bytes are consumed.
			/// </summary>
			public void MarshalCopy(byte[] bytes, ref int pos, out short ml)
			{
				int size = Marshal.SizeOf(typeof(Int16));
				IntPtr pValue = Marshal.AllocHGlobal(size);
				Marshal.Copy(bytes, pos, pValue, size);
				// Unboxing must name the exact boxed type, which is why each overload asks
				// PtrToStructure for its own type and casts to it.
				ml = (short)Marshal.PtrToStructure(pValue, typeof(Int16));
				pos += Marshal.SizeOf(ml);
				Marshal.FreeHGlobal(pValue);
			}

			public void MarshalCopy(byte[] bytes, ref int pos, out int ml)
			{
				int size = Marshal.SizeOf(typeof(Int32));
				IntPtr pValue = Marshal.AllocHGlobal(size);
				Marshal.Copy(bytes, pos, pValue, size);
				ml = (int)Marshal.PtrToStructure(pValue, typeof(Int32));
				pos += Marshal.SizeOf(ml);
				Marshal.FreeHGlobal(pValue);
			}

			public void MarshalCopy(byte[] bytes, ref int pos, out ushort ml)
			{
				int size = Marshal.SizeOf(typeof(UInt16));
				IntPtr pValue = Marshal.AllocHGlobal(size);
				Marshal.Copy(bytes, pos, pValue, size);
				ml = (ushort)Marshal.PtrToStructure(pValue, typeof(UInt16));
				pos += Marshal.SizeOf(ml);
				Marshal.FreeHGlobal(pValue);
			}
		};

		/// <summary>
		/// Sequential layout matches one entry of a position log. dummy keeps the heading and later
		/// fields at the offsets the native side writes, so do not remove or reorder it.
		/// </summary>
		[Serializable]
		[StructLayout(LayoutKind.Sequential)]
		public struct PositionLogEntry
		{
			/// <summary>
			/// The coordinates come first and in longitude-then-latitude order, like Msg_LatLong,
			/// but as separate fields rather than a nested struct.
			/// </summary>
			public Int32 m_lLongitude;
			public Int32 m_lLatitude; 

			public Int32 m_lUTCDate;
			public Int32 m_lUTCTime;
			/// <summary>
			/// With the Int16 offset at 16 and dummy at 18, the heading starts at byte 20, then
			/// speed at 22, the distance at 24 and the tick count at 26.
			/// </summary>
			public Int16 m_lTimeZoneOffset;
            public Int16 dummy;

			public UInt16 m_HeadingX10; 
			public UInt16 m_SpeedX10; 
			public UInt16 m_distMilesX100;
			public UInt16 m_GPSTickCount;

			/// <summary>
			/// m_calcType is at byte 28. Default packing rounds the struct up to a multiple of its
			/// 4-byte alignment, so Marshal.SizeOf returns 32 rather than 29, and an array of
			/// entries has a 32-byte stride.
			/// </summary>
			public byte m_calcType;
		};

		#region DLLImports
		
		/// <summary>
		/// Delegates handed to native code, such as the comm and message callbacks, must stay
		/// referenced on the managed side for as long as the library may call them. Otherwise the
		/// garbage collector can collect them while native code still calls into them.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll", EntryPoint = "Msg_StartUp", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 Msg_StartUp(FPTRCommCallback commCB, [InAttribute()] [MarshalAs(UnmanagedType.LPStr)]string configPath, bool bIsPro, bool bIsSDK, bool bStartConnection, eConvention convention );

		/// <summary>
		/// SuppressUnmanagedCodeSecurity, here and on every import in this region, skips the
		/// runtime's unmanaged-code permission stack walk on each call under .NET Framework code
		/// access security.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_ShutDown" , CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_ShutDown();

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_ListConnections", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern int Msg_ListConnections();

		/// <summary>
		/// StringBuilder arguments are filled by native code, so give them enough capacity before
		/// the call. Where a max length is passed, it should match that capacity.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_GetConnection", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern int Msg_GetConnection( Int32 connID, StringBuilder connName );

		/// <summary>
		/// Neither StringBuilder comes with a length argument, so both need enough capacity, set
		/// before the call, for the longest value the native side writes.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_GetConnectionInfo", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_GetConnectionInfo( int connID, StringBuilder screenName, StringBuilder deviceID );

		/// <summary>
		/// eEvent is a plain int, so an eConnEventType value needs an explicit cast;
		/// (int)eConnEventType.CET_Connected passes 1.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_ConnEvent", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_ConnEvent( int eEvent, int lConnID );

		/// <summary>
		/// Registers one delegate for a single UInt32 message ID such as MSG_ID_Position.
		/// pDescription is marshalled as a 32-bit int.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SetCallback", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SetCallback(UInt32 MsgID, FPTRMsgCallback pfnProcessMsg, int pDescription, eConvention convention);

		/// <summary>
		/// Like the other getters that take UInt32 pMsg, this receives the native message address
		/// as a 32-bit value, the same form CopyMessage widens to a pointer.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_GetAction", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_GetAction(UInt32 pMsg);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_AddLoginUser", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern Int32 Msg_AddLoginUser(int id, string pName);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendBytes", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendBytes( Int32 id, Int32 destID );

		/// <summary>
		/// The bool return is marshalled from a 4-byte Win32 BOOL by default. size should equal
		/// pMsgName.Capacity.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_GetClientScreenName", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern bool Msg_GetClientScreenName( Int32 connID, StringBuilder pMsgName, Int32 size );

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_GetSourceID", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_GetSourceID(UInt32 pMsg);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_GetDestID", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_GetDestID(UInt32 pMsg);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_GetLiveCheckReq", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_GetLiveCheckReq( UInt32 pMsg, out int sourceID, out int checkCode, StringBuilder pName, int maxName );

		/// <summary>
		/// string parameters under CharSet.Ansi are converted to the system code page, so
		/// characters outside it are replaced during the conversion. The W imports further down
		/// avoid this by passing UTF-16.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll", EntryPoint="Msg_SendLiveCheckReq", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern Int32 Msg_SendLiveCheckReq(int srcId, int destId, string screenName, int reqCode);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll", EntryPoint="Msg_SendLiveCheckRsp", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern Int32 Msg_SendLiveCheckRsp(int destID, int checkCode, int retCode);

		/// <summary>
		/// This and the next four imports bind to livemsg.dll rather than msg.dll, and load it only
		/// on first call. This getter returns void, so the out values carry all the results and
		/// there is no status to check.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("livemsg.dll" , EntryPoint="Msg_NewRouteGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern void Msg_NewRouteGet(UInt32 pMsg, out Int32 lat, out Int32 lon, out Int32 nextMonID, out Int32 UTCDate, out Int32 UTCTime, out Int32 code);		

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("livemsg.dll" , EntryPoint="Msg_NewRouteCostsGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern void Msg_NewRouteCostsGet(UInt32 pMsg, out Int32 lat, out Int32 lon, out Int32 latDest, out Int32 lonDest, out Int32 oldDistK, out Int32 oldETTK, out Int32 newDistK, out Int32 newETTK, out Int32 turnCode, out Int32 nextMonID, out Int32 UTCDate, out Int32 UTCTime);
	
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("livemsg.dll" , EntryPoint="Msg_NewMon2MonGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern void Msg_NewMon2MonGet(UInt32 pMsg, out Int32 prevMonID, out Int32 prevUTCDate, out Int32 prevUTCTime, out Int32 currMonID, out Int32 currUTCDate, out Int32 currUTCTime, out Int32 nextMonID, out Int32 code);
		
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("livemsg.dll" , EntryPoint="Msg_TravelTimeUpdateReqGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern void Msg_TravelTimeUpdateReqGet(UInt32 pMsg, out Int32 srcID, out int lCurrLon, out int lCurrLat, out int lDestLon, out int lDestLat, out int UTCDate, out int UTCTime);

		/// <summary>
		/// This raw overload takes an already-packed block. The array overload below builds the
		/// block, calls this one, and frees it.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("livemsg.dll" , EntryPoint="Msg_SendTravelTimeUpdates", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendTravelTimeUpdates(Int32 lDestID, IntPtr pUpdates, Int32 numArcs, Int32 timeCode);

		/// <summary>
		/// Packs the update array into one unmanaged block, passes it to the native call and frees
		/// it afterwards. The native side therefore must not keep the pointer past the call.
		/// updates needs at least one element for the size computation, and numArcs must not exceed
		/// its length.
		/// </summary>
		public static Int32 Msg_SendTravelTimeUpdates(Int32 lDestID, MonArcUpdate [] updates, Int32 numArcs, Int32 timeCode)
		{
			IntPtr pUpdates = IntPtr.Zero;

			// The block holds numArcs structs back to back. For example, three updates with a
			// 12-byte marshalled size need a 36-byte block, written at offsets 0, 12 and 24.
			pUpdates = Marshal.AllocHGlobal(Marshal.SizeOf(updates[0]) * numArcs);
			if(IntPtr.Zero == pUpdates)
			{
				throw new System.Exception("Failed to allocate unmanaged memory for updates");
			}

			IntPtr current = pUpdates;
			// Each element is written at a stride of one struct size, in array order.
			for (int i = 0; i < numArcs; ++i)
			{
				Marshal.StructureToPtr(updates[i], current, true);
				// Address arithmetic goes through ToInt64, so the pointer is not cut short in a
				// 64-bit process.
				current = new IntPtr(current.ToInt64() + Marshal.SizeOf(updates[0]));
			}

			// The block is freed right after the call whatever the result, and the native return
			// value is passed through unchanged.
			Int32 ret = Msg_SendTravelTimeUpdates(lDestID, pUpdates, numArcs, timeCode);
			Marshal.FreeHGlobal(pUpdates);

			return ret;
		}
	
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll", EntryPoint="Msg_SendUserIDs", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern void Msg_SendUserIDs(int oldID, int newID, int groupID1, int groupID2, int groupID3, int groupID4, int lDestID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll", EntryPoint="Msg_UserIDsGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern Int32 Msg_UserIDsGet(UInt32 pMsg, out int oldID, out int newID, out int groupID1, out int groupID2, out int groupID3, out int groupID4, out UInt32 groupCount);

		/// <summary>
		/// Heading and speed come back as doubles here, unlike the ushort fields that Msg_Position
		/// decodes from the raw bytes.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_PositionGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_PositionGet( UInt32 pMsg, out double dHeading, out double dSpeed, out Int32 lat, out Int32 lon, out Int32 msgTime, out Int32 time);

		/// <summary>
		/// This getter takes the message address together with its length, like Msg_TextParse,
		/// rather than the address alone. Each StringBuilder is paired with its own maximum.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_ETAGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern Int32 Msg_ETAGet( UInt32 pBytes, UInt32 bytes, StringBuilder pName, int maxName, StringBuilder pAddress, 
			int maxAddress, StringBuilder pCity, int maxCity, StringBuilder pState, int maxState, out Int32 rLat, out Int32 rLon,
			out Int32 rDate, out Int32 rTime, out Int32 rSourceID );

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_ResponseGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_ResponseGet( UInt32 pMsg, out Int32 lMsg, out Int32 lRefID, out Int32 lRspID );

		/// <summary>
		/// None of the four StringBuilders has a length argument, so each needs enough capacity
		/// before the call. Msg_LoginGetEx below takes explicit maximums instead.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_LoginGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_LoginGet(UInt32 pMsg, StringBuilder pLogin, StringBuilder pPwd, StringBuilder pScreenName, StringBuilder pDeviceID, out Int32 lUniqueID, out Int32 userType, out Int32 loginType, out Int32 devType, out Int32 vehType);

		/// <summary>
		/// Each StringBuilder is followed by its maximum, and the version string and login flags
		/// come after the outs, so argument positions differ from Msg_LoginGet.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_LoginGetEx", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_LoginGetEx(UInt32 pMsg, StringBuilder pLogin, int maxLogin, StringBuilder pPwd, int maxPwd, StringBuilder pScreenName, int maxSN, StringBuilder pDeviceID, int maxDeviceID, out Int32 lUniqueID, out Int32 userType, out Int32 loginType, out Int32 devType, out Int32 vehType, StringBuilder pVersion, int maxVersion, out Int32 uiLoginFlags);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendErrorResponse", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendErrorResponse( int destID, Int32 requestType, Int32 errCode );

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_DisconnectGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_DisconnectGet(UInt32 pMsg, out Int32 rDisconID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_GenericDataGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_GenericDataGet( UInt32 pMsg, out Int32 lIdentifer, out Int32 lPayload, out Int32 lReqID );

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendGenericData", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendGenericData( Int32 lIdentifier, Int32 lPayload, Int32 lReqID, Int32 lDestID, Int32 lSrcID );

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_GetTrackingNumber", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern Int32 Msg_GetTrackingNumber(UInt32 pMsg, StringBuilder pEmail, StringBuilder pAlias, StringBuilder pMessage, StringBuilder pRegionStr, out Int32 lNumDays, out Int32 lActiveUserID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TrackingNumbersReqParse", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern Int32 Msg_TrackingNumbersReqParse(UInt32 pBytes, UInt32 bytes, out Int32 lSourceID, out Int32 lIndex, out Int32 lNumDays, StringBuilder pAlias, Int32 maxAlias);

		/// <summary>
		/// This declaration and a few others set no CallingConvention, so they use the platform
		/// default rather than Cdecl.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TrackingNumbersLoad", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern Int32 Msg_TrackingNumbersLoad();

		/// <summary>
		/// Under CharSet.Ansi, the char cOnOff marshals as a single byte.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TrackingNumbersAddTN", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern Int32 Msg_TrackingNumbersAddTN(Int32 ID, string pTrackingCode, string pDate, string pTime, string pAlias, char cOnOff);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendTrackingNumbers", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern Int32 Msg_SendTrackingNumbers(Int32 ID, Int32 lDestID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TripOrigDestGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern Int32 Msg_TripOrigDestGet(UInt32 pBuffer, out Int32 tripIdentifier,  out Int32 UTCDate, out Int32 UTCTime);


		/// <summary>
		/// This uses the same callback contract as Msg_SetCallback. The two bools are marshalled as
		/// 4-byte Win32 BOOLs.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_UpdateOptions", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern Int32 Msg_UpdateOptions( UInt32 MsgID, bool bEnabled, bool bQueue, FPTRMsgCallback pfnProccesMsg, eConvention convention);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_ParserAdd", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern Int32 Msg_ParserAdd(UInt32 msgID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_ParserDelete", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern void Msg_ParserDelete(Int32 ID);

		/// <summary>
		/// maxSize is UInt32 here, unlike the Int32 maximums elsewhere, so a StringBuilder capacity
		/// has to be cast to uint.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_GetDescription", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern bool Msg_GetDescription(UInt32 msgID, StringBuilder pDescr, UInt32 maxSize);

		/// <summary>
		/// The plain imports convert strings to ANSI, while the W variants pass UTF-16 through
		/// LPWStr. Text with characters outside the code page survives only through the W variants.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TextLoad", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern Int32 Msg_TextLoad(string pTitle, string pText, int refID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll", EntryPoint = "Msg_TextLoadW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 Msg_TextLoadW([MarshalAs(UnmanagedType.LPWStr)] string pTitle, [MarshalAs(UnmanagedType.LPWStr)] string pText, int refID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TextAddButton", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern Int32 Msg_TextAddButton(Int32 ID, Int32 lButtonID, string pCaption, Int32 lActionID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll", EntryPoint = "Msg_TextAddButtonW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 Msg_TextAddButtonW(Int32 ID, Int32 lButtonID, [MarshalAs(UnmanagedType.LPWStr)] string pCaption, Int32 lActionID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TextParse", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern Int32 Msg_TextParse(UInt32 pBytes, UInt32 bytes);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TextGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TextGet( Int32 ID, StringBuilder pTitle, Int32 maxTitle, 
			StringBuilder pText, Int32 maxText, out Int32 rRefID, out Int32 rButtonCount, out Int32 rSourceID, out Int32 rDestID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll", EntryPoint = "Msg_TextGetW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 Msg_TextGetW(Int32 ID, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder pTitle, Int32 maxTitle,
			[MarshalAs(UnmanagedType.LPWStr)] StringBuilder pText, Int32 maxText, out Int32 rRefID, out Int32 rButtonCount, out Int32 rSourceID, out Int32 rDestID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TextGetButton", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TextGetButton( Int32 ID, Int32 index, StringBuilder pCaption, Int32 maxCaption, out Int32 rButtonID, out Int32 rActionID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll", EntryPoint = "Msg_TextGetButtonW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 Msg_TextGetButtonW(Int32 ID, Int32 index, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder pCaption, Int32 maxCaption, out Int32 rButtonID, out Int32 rActionID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendText", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendText(Int32 ID, Int32 lDestID, Int32 lUserID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendResponse", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendResponse( UInt32 ID, Int32 refID, Int32 rspID, Int32 destID, Int32 srcID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TripLoad", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TripLoad(Int32 actionCode, Int32 tripID, UInt32 msgID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TripAddStop", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TripAddStop( Int32 parserID, string pName, string pAddress, string pCity, string pState, 
			string pPostal, string pJurisdiction, Int32 lLat, Int32 lLon, string pNorthing, string pEasting, string pGridSQ);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TripAddMsgText", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TripAddMsgText(Int32 iParserID, string pMsgText);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TripParse", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TripParse( Int32 parserID, UInt32 pBytes, UInt32 bytes);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TripParseEx", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TripParseEx( Int32 lParserID, UInt32 pBytes, UInt32 bytes);

		/// <summary>
		/// Msg_TripGetMembers below takes the same arguments plus an lBtnCnt out before fromName,
		/// so the string arguments sit one position later there.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TripGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TripGet(Int32 parserID, out Int32 rMsgID, out Int32 rActionCode, out Int32 rTripID, out Int32 rStopCount, out Int32 rSourceID, out Int32 rDestID, StringBuilder fromName, int maxNameLen, StringBuilder msgText, int maxMsgTextLen);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TripGetMembers", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TripGetMembers(Int32 parserID, out Int32 rMsgID, out Int32 rActionCode, out Int32 rTripID, out Int32 rStopCount, out Int32 rSourceID, out Int32 rDestID, out Int32 lBtnCnt, StringBuilder fromName, int maxNameLen, StringBuilder msgText, int maxMsgTextLen);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TripGetButton", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TripGetButton( Int32 parserID, Int32 index, StringBuilder pCaption, Int32 maxCaption, out Int32 rButtonID, out Int32 rActionID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll", EntryPoint = "Msg_TripAddButtonW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 Msg_TripAddButtonW(Int32 parserID, Int32 lButtonID, [MarshalAs(UnmanagedType.LPWStr)] string pCaption, Int32 lActionID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TripAddButton", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TripAddButton(Int32 parserID, Int32 lButtonID, string pCaption, Int32 lActionID);

		/// <summary>
		/// The StopInfo struct is copied back by value, so its managed field layout must match the
		/// native struct exactly.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TripGetStop", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TripGetStop( Int32 parserID, Int32 index, out StopInfo rStop);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TripAddScreenName", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TripAddScreenName(Int32 parserID, string pFromScreenName);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendTrip", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendTrip(Int32 parserID, Int32 lDestID, Int32 lUserID);
        		
		/// <summary>
		/// Position and speed come back as doubles, with fix mode and satellite count as Int16,
		/// unlike the Int32 coordinates the other getters return.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_PanicPosGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_PanicPosGet(UInt32 pMsg, out double dLat, out double dLon, out double Heading, out double dSpeed, out Int32 UTCDate, out Int32 UTCTime, out Int32 lAltitude, out double dPDOP, out Int16 sFixMode, out Int16 sSatelliteCount);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_AcknowledgementGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_AcknowledgementGet( UInt32 pMsg, out Int32 rAckFlag);

		/// <summary>
		/// The byte array is pinned for the call and its first element's address is passed, so the
		/// native side writes into it directly. nBytes must not exceed pBytes.Length.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_PositionLogGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_PositionLogGet( UInt32 pMsg, [MarshalAs(UnmanagedType.LPArray)] Byte []pBytes, UInt32 nBytes);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendPositionLogRsp", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendPositionLogRsp( UInt32 fileID, Int32 destID);

		// Message queue APIs

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_QueAllocAndCopy", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_QueAllocAndCopy( Int32 index, ref UInt32 pData, bool bDelete);

		/// <summary>
		/// Msg_QueAllocAndCopy and Msg_QueFree both take the message address by reference as a
		/// UInt32, so the native side can write or clear the caller's variable.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_QueFree", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_QueFree( ref UInt32 pData);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_QueDelete", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_QueDelete( Int32 index);

		/// <summary>
		/// Msg_QueBytes and Msg_QueID return UInt32, the same types as the decoders' nBytes
		/// parameter and the MSG_ID_ constants.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_QueBytes", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern UInt32 Msg_QueBytes( Int32 index);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_QueID", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern UInt32 Msg_QueID( Int32 index);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_QueCount", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_QueCount();

		/// <summary>
		/// Filled by Msg_TrafficGetIncident. m_cText is a fixed 255-element array, so the layout
		/// has a constant size and text longer than that does not fit.
		/// </summary>
		[Serializable]
		public struct Msg_Incident
		{
			/// <summary>
			/// Marshalled, the layout is three ints at 0, 4 and 8, text at 12 to 266, the direction
			/// at 267, then three ints at 268, 272 and 276, giving 280 bytes with no padding.
			/// </summary>
			public Int32 m_lIncidentNumber;
			public Int32 m_lIncidentSeverity;
			public Int32 m_lUTCTime;
			[MarshalAs (UnmanagedType.ByValArray, SizeConst=255)]
			public char[] m_cText;
			/// <summary>
			/// Under the default Ansi struct CharSet, the direction is a single byte, like each
			/// element of m_cText.
			/// </summary>
			public char m_cDir;
			public Int32 m_lIncidentPoints;
			public Int32 m_lDelayTime;
			public Int32 m_lIncidentType;
		};

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TrafficLoad", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TrafficLoad();

		/// <summary>
		/// Incident text goes through the custom UTF-8 marshaler named here, not the ANSI
		/// conversion used by the other string parameters.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TrafficAddIncident", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TrafficAddIncident(Int32 ID, Int32 lNumber, char cDir, Int32 lSeverity, Int32 lUTCTime, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "ELTADOR.Interop.StringUtf8Marshaler")]string pText, Int32 lDelayTime, Int32 lType);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TrafficAddLatLong", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TrafficAddLatLong( Int32 ID, Int32 index, Int32 lat, Int32 lon );

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TrafficGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TrafficGet( Int32 ID, out Int32 lNumIncidents, out Int32 lSourceID );

		/// <summary>
		/// The runtime hands the native side a 280-byte block to fill, then builds the managed
		/// struct from it, including a new 255-element char array.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TrafficGetIncident", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TrafficGetIncident( Int32 ID, Int32 index, out Msg_Incident incident );

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TrafficGetIncidentPoint", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TrafficGetIncidentPoint(Int32 parseID, Int32 incidentIndex, Int32 pointIndex, out Int32 lat, out Int32 lon);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TrafficParse", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern  Int32 Msg_TrafficParse( UInt32 pBytes, UInt32 bytes );

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendTraffic", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendTraffic(Int32 ID,Int32 lDestID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendNoTrafficMsg", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendNoTrafficMsg(Int32 lDestID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TrafficReqLoad", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TrafficReqLoad();

		/// <summary>
		/// The maximum is an Int64 here, unlike the Int32 maximums elsewhere. The managed type sets
		/// how wide the argument is, so it must match the native signature.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TrafficReqParse", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TrafficReqParse( UInt32 pBytes, UInt32 bytes, out Int32 lNumPoints, out Int32 lSourceID, out Int32 iRequiresResp, StringBuilder pProdKey, Int64 lMaxProdKeyLen);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TrafficReqAddLatLong", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TrafficReqAddLatLong(Int32 ID, Int32 lat, Int32 lon);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TrafficReqGetLatLong", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TrafficReqGetLatLong(Int32 ID, Int32 index, out Int32 rLat, out Int32 rLon);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendTrafficReq", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendTrafficReq(Int32 ID, bool bSendSync, Int32 lDestID);

		/// <summary>
		/// lDestID is Int64 here, while the other send calls take a 32-bit destination.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendTrafficRadius", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendTrafficRadius(int lLon, int lLat, int lMilesRadius, Int64 lDestID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SortIncidents", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SortIncidents(Int32 parseID, Int32 lat, Int32 lon);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TrafficRadiusParse", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_TrafficRadiusParse(UInt32 pBytes, UInt32 bytes, out Int32 lSourceID, out Int32 lLat, out Int32 lLong, out Int32 lRadius, out Int32 lGridCount, StringBuilder pProdKey, Int64 lMaxProdKeyLen);

		/// <summary>
		/// The Int32 array is pinned and written in place, so it must be allocated, with room for
		/// every grid ID the native side writes, before the call.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_TrafficRadiusGrids", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern void Msg_TrafficRadiusGrids(UInt32 pBytes, UInt32 bytes, Int32 [] pGridIDs);

		
		/// <summary>
		/// The entry point name differs from the managed name. The raw pointers and length counters
		/// must point at buffers that stay fixed for the duration of the call.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="ViamotoMsg_ParseLicStatusReq", CharSet=System.Runtime.InteropServices.CharSet.Ansi )]
		public static extern unsafe int Msg_ParseLicStatusReq(byte *pbytes, uint size, char * pName, ushort * nameLen, char * pPassword, ushort* passLen, out int srcID, out int destID);

		/// <summary>
		/// Like the other license and address-book imports, this sets no CallingConvention and so
		/// uses the platform default.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendLicStatusRsp", CharSet=System.Runtime.InteropServices.CharSet.Ansi )]
		public static extern int Msg_SendLicStatusRsp(int status, int limitType, int limitValue, int unlocked, int srcID, int destID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="ViamotoMsg_SendCallCenterNumber", CharSet=System.Runtime.InteropServices.CharSet.Ansi )]
		public static extern int Msg_SendCallCenterNumber(int srcID, int destID, string pCallCenter);

		/// <summary>
		/// The message handle goes across as an untyped pointer, so the compiler cannot check what
		/// is passed; these declarations need unsafe code to call.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="ViamotoMsg_SendAddrBook", CharSet=System.Runtime.InteropServices.CharSet.Ansi )]
		public static extern unsafe int Msg_SendAddrBook(void *msgHandle, int srcID, int destID);

		/// <summary>
		/// msg is passed by reference, so the native side can replace the handle the caller holds.
		/// The text arguments are raw char pointers that must stay fixed during the call.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="ViamotoMsg_AddAddrEntry", CharSet=System.Runtime.InteropServices.CharSet.Ansi )]
		public static extern unsafe int Msg_AddAddrEntry(ref void *msg, char *nam, char *str, char *cit,	char *st, char *zip, char *jur, double lon, double lat);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="ViamotoMsg_ParseAddrBookReq", CharSet=System.Runtime.InteropServices.CharSet.Ansi )]
		public static extern unsafe int Msg_ParseAddrBookReq(byte *pBytes, uint size, char *pName, ushort *pNameLen, out int srcID, out int destID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendBuddyListRsp", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendBuddyListRsp(int ID, Int32 destID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendBuddyGenericData", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendBuddyGenericData(UInt32 msgID, Int32 destID, Int32 payload);
		
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_GenericBuddyDataGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_GenericBuddyDataGet(UInt32 pData, out Int32 msgID, out Int32 rSrcID, out Int32 data);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_BuddyListLoad", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_BuddyListLoad();

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_BuddyListAdd", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_BuddyListAdd(int parserID, int buddyID, string email, string alias, UInt32 opts, UInt32 status, Int32 lat, Int32 lon, Int32 utcDate, Int32 utcTime, string imgBytes);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendFriendStatesRsp", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendFriendStatesRsp(int parserID, Int32 destID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_FriendStatesLoad", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_FriendStatesLoad();

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_FriendStateAdd", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_FriendStateAdd(int parserID, int buddyID, UInt32 status, Int32 lat, Int32 lon);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_BuddyTextParse", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_BuddyTextParse(UInt32 pData, UInt32 nBytes);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll", EntryPoint = "Msg_BuddyTextLoadW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 Msg_BuddyTextLoadW([MarshalAs(UnmanagedType.LPWStr)] string pTitle, [MarshalAs(UnmanagedType.LPWStr)] string pText, int refID, int responseID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendBuddyText", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendBuddyText(int iParserID, int destID, int sourceID);

		/// <summary>
		/// The managed name omits the W suffix but binds to the wide entry point, so the strings
		/// marshal as UTF-16.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll", EntryPoint = "Msg_BuddyTextGetW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 Msg_BuddyTextGet(Int32 ID, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder pTitle, Int32 maxTitle,
	    [MarshalAs(UnmanagedType.LPWStr)] StringBuilder pText, Int32 maxText, out Int32 rButtonCount, out Int32 rOldRefID, out Int32 rSourceID, out Int32 rDestID, out Int32 responseID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_BuddyInvitationGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_BuddyInvitationGet(UInt32 pData, UInt32 nBytes, StringBuilder pEmail, Int32 maxEmail, StringBuilder pAlias, Int32 maxAlias, StringBuilder pText, Int32 maxText, out Int32 rSourceID, out Int32 rAlertMe, out Int32 rCurrLanguage);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendBuddyInviteReq", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendBuddyInviteReq(int srcID, int buddyID, int refID, string alias, string optionalText);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_BuddyInviteRspGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_BuddyInviteRspGet(UInt32 pData, out Int32 recipID, out Int32 origID, out Int32 refID, out Int32 responseID);

		/// <summary>
		/// synch marshals as a 4-byte Win32 BOOL.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_RequestBuddyRemoval", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_RequestBuddyRemoval(int livelinkID, int destID, bool synch);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendNewBuddy", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendNewBuddy(int destID, int livelinkID, string email, string alias, Int32 status);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_BuddyOptChangeReqGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_BuddyOptChangeReqGet( UInt32 pData, out Int32 livelinkID, out Int32 buddyID, out Int32 options );

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendBuddyOptChange", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendBuddyOptChange(UInt32 msgID, Int32 buddyID, Int32 options, Int32 destID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_BuddyAliasChangeGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_BuddyAliasChangeGet( UInt32 pData, UInt32 nBytes, out Int32 livelinkID, out Int32 buddyID, StringBuilder pAlias, Int32 maxAlias );

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_SendBuddyAliasChange", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_SendBuddyAliasChange(UInt32 msgID, Int32 buddyID, string alias, Int32 destID);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("msg.dll" , EntryPoint="Msg_BuddyDeleteReqGet", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=CallingConvention.Cdecl )]
		public static extern Int32 Msg_BuddyDeleteReqGet( UInt32 pData, out Int32 livelinkVehID, out Int32 buddyID, out Int32 bIsTrackingUser);

		/// <summary>
		/// Same entry point names as the msg.dll start-up and shut-down, bound to a different
		/// library under the Razor_ names.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("razormsg.dll", EntryPoint = "Msg_StartUp", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 Razor_StartUp(FPTRCommCallback pCommCBFn, StringBuilder pConfigPath, bool bIsProLicensed, bool bIsSDKLicensed, bool bStartConnection, eConvention convention);

		[SuppressUnmanagedCodeSecurity()]
		[DllImport("razormsg.dll", EntryPoint = "Msg_ShutDown", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 Razor_ShutDown();


		/// <summary>
		/// rect is passed by reference, so the native side reads the caller's LLRect in place. This
		/// overload fills a raw block; the array overload below sizes, reads and frees it.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[DllImport("livemsg.dll", EntryPoint = "TT_GetMonumentsInRect", CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 TT_GetMonumentsInRect(ref LLRect rect, IntPtr monIDs, Int32 size);

		/// <summary>
		/// Fills mons from a native buffer sized for mons.Length entries. The loop copies size
		/// entries whatever the return value is, so size must not exceed mons.Length, and mons must
		/// be non-empty.
		/// </summary>
		public static Int32 TT_GetMonumentsInRect(ref LLRect rect, MonumentNode[] mons, Int32 size)
		{
			// The block is sized from mons.Length, not from size. For example, ten nodes of 20
			// bytes each give 200 bytes even if size is 4.
			IntPtr pMons = Marshal.AllocHGlobal(Marshal.SizeOf(mons[0]) * mons.Length);

			Int32 ret = TT_GetMonumentsInRect( ref rect, pMons, size );

			IntPtr current = pMons;
			for (int i = 0; i < size; ++i)
			{
				mons[i] = (MonumentNode)Marshal.PtrToStructure(current, typeof(MonumentNode));
				// Copying out first and then destroying releases any unmanaged memory held by
				// marshalled members of each node before the block itself is freed.
				Marshal.DestroyStructure(current, typeof(MonumentNode));
				// Each step moves one marshalled MonumentNode size; with 20-byte nodes, entry i is
				// read at offset 20 * i.
				current = (IntPtr)((int)current + Marshal.SizeOf(mons[0]));
			}

			// The block is freed after every entry has been copied out and destroyed, so nothing
			// in mons points into it.
			Marshal.FreeHGlobal(pMons);

			return ret;
		}


		#endregion
	}
}
