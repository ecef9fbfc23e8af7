using System;

namespace ELTADOR.Utilities
{
    /// <summary>
    /// Formats byte counts as readable sizes.
    /// </summary>
    public static class ByteFormatter
    {
        private static readonly string[] _units = { "bytes", "KB", "MB", "GB", "TB" };

        /// <summary>
        /// Formats a byte count in the largest unit it reaches, e.g. 1536 gives "1.5 KB".
        /// </summary>
        /// <param name="provider">The culture used for the number.</param>
        /// <param name="bytes">The number of bytes.</param>
        public static string ToString(IFormatProvider provider, long bytes)
        {
            double size = bytes;
            int unit = 0;
            while (Math.Abs(size) >= 1024 && unit < _units.Length - 1)
            {
                size /= 1024;
                unit++;
            }
            return string.Format(provider, "{0:0.##} {1}", size, _units[unit]);
        }
    }
}
