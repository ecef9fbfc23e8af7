using System;
using System.Globalization;

namespace ELTADOR.Business
{
    /// <summary>
    /// A four part version number such as "9.1.0.12". Parts that are missing are 0.
    /// </summary>
    public class VersionType
    {
        private int _major;
        private int _minor;
        private int _build;
        private int _revision;

        /// <summary>
        /// Initializes a new instance of the VersionType class as 0.0.0.0.
        /// </summary>
        public VersionType()
        {
        }

        /// <summary>
        /// Initializes a new instance of the VersionType class from a dotted version string.
        /// A part that is not a number throws a FormatException.
        /// </summary>
        /// <param name="version">The version, e.g. "9.1.0.12".</param>
        public VersionType(string version)
            : this(version, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the VersionType class from a dotted version string.
        /// </summary>
        /// <param name="version">The version, e.g. "9.1.0.12".</param>
        /// <param name="ignoreInvalid">True to read an empty string or a part that is not a
        /// number as 0 instead of throwing (versions read from a device).</param>
        public VersionType(string version, bool ignoreInvalid)
        {
            string[] parts = (version ?? string.Empty).Split('.');
            int[] values = new int[4];

            for (int i = 0; i < parts.Length && i < values.Length; i++)
            {
                if (!int.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out values[i]) && !ignoreInvalid)
                {
                    throw new FormatException(string.Format(CultureInfo.InvariantCulture, "'{0}' is not a version number.", version));
                }
            }

            _major = values[0];
            _minor = values[1];
            _build = values[2];
            _revision = values[3];
        }

        #region Properties

        public int Major
        {
            get { return _major; }
            set { _major = value; }
        }

        public int Minor
        {
            get { return _minor; }
            set { _minor = value; }
        }

        public int Build
        {
            get { return _build; }
            set { _build = value; }
        }

        public int Revision
        {
            get { return _revision; }
            set { _revision = value; }
        }

        #endregion

        /// <summary>
        /// Compares two versions part by part, Major first.
        /// </summary>
        private static int _compare(VersionType a, VersionType b)
        {
            int result = a._major.CompareTo(b._major);
            if (result == 0)
                result = a._minor.CompareTo(b._minor);
            if (result == 0)
                result = a._build.CompareTo(b._build);
            if (result == 0)
                result = a._revision.CompareTo(b._revision);
            return result;
        }

        /// <summary>
        /// Negative when this version is older than other, zero when equal, positive when newer.
        /// </summary>
        public int CompareTo(VersionType other)
        {
            return _compare(this, other);
        }

        public static bool operator <(VersionType a, VersionType b)
        {
            return _compare(a, b) < 0;
        }

        public static bool operator >(VersionType a, VersionType b)
        {
            return _compare(a, b) > 0;
        }

        /// <summary>
        /// Returns the version as "Major.Minor.Build.Revision".
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", _major, _minor, _build, _revision);
        }
    }
}
