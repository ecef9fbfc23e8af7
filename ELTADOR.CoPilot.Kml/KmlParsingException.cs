/*
 * Defines an exception for KML parsing failures whose constructors, except the deserialization
 * one, log a timestamped line naming the failing tag type. The TRACE define keeps those Trace
 * calls compiled in.
 */
#define TRACE

using System;
using System.Diagnostics;

namespace ELTADOR.CoPilot.Kml {
   [Serializable]
   public class KmlParsingException : Exception {
      public KmlParsingException() {
         _toTrace("", KmlParsingExceptionType.Unknown);
      }

      public KmlParsingException(string message)
         : base(message) {
         _toTrace(message, KmlParsingExceptionType.Unknown);
      }

      /// <summary>
      /// No message is passed to the base, so Message falls back to Exception's default text while
      /// the trace still names the tag type.
      /// </summary>
      public KmlParsingException(KmlParsingExceptionType type) {
         _toTrace("", type);
      }

      public KmlParsingException(string message, KmlParsingExceptionType type)
         : base(message) {
         _toTrace(message, type);
      }

      public KmlParsingException(string message, Exception innerException)
         : base(message, innerException) {
         _toTrace(message, KmlParsingExceptionType.Unknown);
      }
      
      /// <summary>
      /// Deserializing writes nothing to the trace.
      /// </summary>
      protected KmlParsingException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext sc) : base(info, sc) {
      }

      /// <summary>
      /// Flushes, then closes the shared Trace listeners after each message.
      /// </summary>
      private static void _toTrace(string message, KmlParsingExceptionType type) {
         Trace.WriteLine(DateTime.Now.ToString() + " An error occured parsing KML tag <" + type.ToString() + ">. " + message);
         Trace.Flush();
         Trace.Close();
      }
   }
}
