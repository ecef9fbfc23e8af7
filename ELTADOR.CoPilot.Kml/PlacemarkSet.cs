/*
 * Pairs a name with a collection of placemarks. Unlike the KML classes, it neither writes nor
 * parses anything. The constructor starts it with an empty collection, Name starts null, and the
 * Placemarks setter can replace the collection or set it to null.
 */
using System;
using System.Collections.ObjectModel;

namespace ELTADOR.CoPilot.Kml
{
    public class PlacemarkSet
    {
        private String m_Name;
        // stores the placemarks within each folder
        private Collection<KmlPlacemark> m_Places;

        public String Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        public Collection<KmlPlacemark> Placemarks
        {
            get { return m_Places; }
            set { m_Places = value; }
        }

        public PlacemarkSet()
        {
            m_Places = new Collection<KmlPlacemark>();
        }
    }
}
