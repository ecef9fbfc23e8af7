/*
 * Holds one update entry's filename, version and type as strings, and lets entries be ordered by
 * version. CompareTo wraps both version strings in VersionType and returns that type's comparison
 * result. Because of this, sorting a collection of Wsupdate objects follows VersionType's ordering
 * rather than plain string order.
 */
using System;
using System.Xml.Serialization;

namespace ELTADOR.Updater
{
    public class Wsupdate : IComparable
    {
        private string _filename;
        private string _version;
        private string _type;

        /// <summary>
        /// filename of the update
        /// </summary>
        public string Filename
        {
            get
            {
                return _filename;
            }
            set
            {
                _filename = value;
            }
        }

        /// <summary>
        /// version of the update
        /// </summary>
        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }

        /// <summary>
        /// type of the update
        /// </summary>
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        #region IComparable Members

        public int CompareTo( object obj ) 
        {
            Wsupdate s = obj as Wsupdate;
            if ( s != null )
                return new ELTADOR.Business.VersionType( _version ).CompareTo( new ELTADOR.Business.VersionType( s._version ) );
            // Any object that is not a Wsupdate is rejected, and the message includes that
            // object's runtime type name.
            throw new ArgumentException( string.Format( "Cannot compare a Wsupdate to an {0}", obj.GetType().ToString() ) );
        }

        #endregion
    }
}
