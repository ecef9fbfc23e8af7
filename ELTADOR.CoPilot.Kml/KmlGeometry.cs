/*
 * Defines the geometry kinds a placemark can carry. KmlGeometry gives each one a KmlCoordinates
 * set. KmlPoint wraps that set in a Point element, treats the first stored point as its location,
 * and replaces the set with the points parsed from a coordinates element.
 */
using System;
using System.Xml;

namespace ELTADOR.CoPilot.Kml
{
    /// <summary>
    /// Abstract base class for all kml geometry objects.
    /// </summary>
    [Serializable]
    public abstract class KmlGeometry : KmlObject
    {
        /// <summary>
        /// Starts empty, so a new geometry counts as invalid until a point is added.
        /// </summary>
        private KmlCoordinates coords = new KmlCoordinates();

        public KmlCoordinates Coordinates
        {
            get { return coords; }
            set { coords = value; }
        }
    }

    [Serializable]
    public class KmlPoint : KmlGeometry
    {
        public override void GenerateKml(XmlTextWriter writer)
        {
            writer.WriteStartElement(POINT_TAG);
            Coordinates.GenerateKml(writer);
            writer.WriteEndElement();
        }
        public void SetLocation(double lat, double lon)
        {
            Coordinates.AddSingle(lat, lon);
        }
        public bool GetLocation(out double lat, out double lon)
        {
            // With no coordinates, both outputs are zero and the result is false.
            lat = lon = 0;
            if (Coordinates.IsValid)
            {
                lat = Coordinates.Latitudes[0];
                lon = Coordinates.Longitudes[0];
                return true;
            }
            return false;
        }
        public KmlPoint ParseKml(XmlReader reader)
        {
            // If the coordinate text cannot be parsed, the exception is caught below and the point
            // keeps its previous coordinates. For a new KmlPoint that is an empty set, so its
            // placemark is not written.
            try
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (string.Compare(reader.Name, COORDINATES_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // ReadInnerXml passes the element's raw content, which KmlCoordinates
                            // splits into tuples.
                            Coordinates = new KmlCoordinates().ParseKml(reader.ReadInnerXml());
                        }
                    }
                }
            }
            catch(KmlParsingException ex)
            {
            }
            catch (Exception ex)
            {
                throw new KmlParsingException("Error: " + ex.Message, KmlParsingExceptionType.Point);
            }
            return this;
        }
    }
}
