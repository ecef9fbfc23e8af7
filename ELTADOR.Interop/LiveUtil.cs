/*
 * Declares Cdecl bindings into liveutil.dll that start and stop three native services: the live
 * server, map updates and traffic. Each service is started with managed callback delegates and
 * stopped by a matching parameterless call.
 */
namespace ELTADOR.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public class LiveUtil
    {
        [DllImport("liveutil.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int StartLiveServer(FPTRCommCallback commCB);
        [DllImport("liveutil.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int StopLiveServer();
        [DllImport("liveutil.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int StartMapUpdates(FPTRCommCallback commCB);
        [DllImport("liveutil.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int StopMapUpdates();
        /// <summary>
        /// The marshaller keeps these delegates alive only for this call, so the caller must hold
        /// references until StopTraffic if native code calls them later.
        /// </summary>
        [DllImport("liveutil.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int StartTraffic(FPTRCommCallback pfnCommCB, FPTRMsgCallback pfnProcessRadiusMsg, FPTRMsgCallback pfnProcessRouteMsg, bool bWait);
        [DllImport("liveutil.dll", CallingConvention=CallingConvention.Cdecl)]
        public static extern int StopTraffic();
    }
}
