/*
 * Holds the points of one KML geometry as two parallel lists, where index i of the latitudes and
 * index i of the longitudes form one point. GenerateKml writes the points as a single coordinates
 * element made of "lon,lat,0" tuples, and ParseKml reads that text back, so the longitude-first
 * order must match in both directions. KmlPoint and KmlLineString each own an instance and replace
 * it when they parse.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Xml;

namespace ELTADOR.CoPilot.Kml
{
    [Serializable]
    public class KmlCoordinates : KmlObject
    {
        /// <summary>
        /// Add and AddSingle keep this list in step with mLongitudes; CoordinatesCount and the
        /// write loop take their count from this list.
        /// </summary>
        private Collection<double> mLatitudes = new Collection<double>();
        private Collection<double> mLongitudes = new Collection<double>();

        public Collection<double> Latitudes
        {
            get { return mLatitudes; }
        }
        public Collection<double> Longitudes
        {
            get { return mLongitudes; }
        }

        /// <summary>
        /// Replaces every stored point with a single one, which is what KmlPoint.SetLocation needs;
        /// Add appends instead.
        /// </summary>
        public void AddSingle(double lat, double lon)
        {
            mLatitudes.Clear();
            mLatitudes.Add(lat);
            mLongitudes.Clear();
            mLongitudes.Add(lon);
        }

        public void Add(double lat, double lon)
        {
            mLatitudes.Add(lat);
            mLongitudes.Add(lon);
        }

        /// <summary>
        /// True when both lists hold at least one point; the two counts are not compared with each
        /// other.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return mLatitudes != null
                    && mLongitudes != null
                    && mLatitudes.Count != 0
                    && mLongitudes.Count != 0;
            }
        }

        public int CoordinatesCount
        {
            get { return mLatitudes.Count; }
        }

        public override void GenerateKml(XmlTextWriter writer)
        {
            // An empty set writes no coordinates element at all.
            if (IsValid)
            {
                // Each point becomes "lon,lat,0 " with altitude fixed at zero. For example, lat
                // 47.5 and lon 8.25 give "8.25,47.5,0 ". The invariant culture keeps the decimal
                // point a dot, so it cannot clash with the comma between fields.
                StringBuilder coords = new StringBuilder();
                for (int i = 0; i < mLatitudes.Count; i++)
                {
                    coords.Append(mLongitudes[i].ToString(System.Globalization.CultureInfo.InvariantCulture) + ","
                        + mLatitudes[i].ToString(System.Globalization.CultureInfo.InvariantCulture) + ",0 ");
                }
                writer.WriteElementString(COORDINATES_TAG, coords.ToString());
            }
        }

        public virtual KmlCoordinates ParseKml(string coords)
        {
            try
            {
                mLatitudes.Clear();
                mLongitudes.Clear();
                // An empty separator array splits on whitespace, and RemoveEmptyEntries drops the
                // empty pieces left by runs of spaces or line breaks between tuples.
                string[] coordinates = coords.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                string[] latLon;
                double lat, lon;
                foreach(string s in coordinates)
                {
                    latLon = s.Split(',');
                    // The first field is longitude and the second is latitude; any altitude field
                    // is ignored. A tuple whose numbers do not parse is skipped, but a tuple with
                    // no comma throws an index error, which is wrapped below.
                    if (Double.TryParse(latLon[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out lon)
                        && Double.TryParse(latLon[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out lat))
                    {
                        mLatitudes.Add(lat);
                        mLongitudes.Add(lon);
                    }
                }
            }
            catch (Exception ex)
            {
                // Null input and tuples without a comma end up here and are reported with the
                // Coordinate type and the raw text.
                throw new KmlParsingException("Error: " + ex.Message + ". Input: " + coords, KmlParsingExceptionType.Coordinate);
            }
            return this;
        }
    }
}
