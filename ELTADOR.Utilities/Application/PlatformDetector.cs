using System;

namespace ELTADOR.Utilities.Application
{
    /// <summary>
    /// Tells what platform the program runs on.
    /// </summary>
    public static class PlatformDetector
    {
        /// <summary>
        /// Returns true when the operating system is 64-bit, also for a 32-bit process on it.
        /// </summary>
        public static bool Is64BitOperatingSystem()
        {
            return Environment.Is64BitOperatingSystem;
        }
    }
}
