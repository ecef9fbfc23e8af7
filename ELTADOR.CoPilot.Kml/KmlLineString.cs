/*
 * Represents a KML LineString: a path through the coordinate list plus a tessellate flag.
 * GenerateKml writes the flag as 0 or 1 before the coordinates, and ParseKml reads both back from
 * a reader over one LineString element.
 */
using System;
using System.Xml;

namespace ELTADOR.CoPilot.Kml
{
    [Serializable]
    public class KmlLineString : KmlGeometry
    {
        private bool _tessellate;

        public bool Tessellate
        {
            get { return _tessellate; }
            set { _tessellate = value; }
        }

        public override void GenerateKml(XmlTextWriter writer)
        {
            writer.WriteStartElement(LINESTRING_TAG);
            writer.WriteElementString(TESSELATE_TAG, _tessellate ? "1" : "0");
            Coordinates.GenerateKml(writer);
            writer.WriteEndElement();
        }

        public KmlLineString ParseKml(XmlReader reader)
        {
            try
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (string.Compare(reader.Name, TESSELATE_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // Only the exact text "1" sets the flag; any other value, including
                            // "true", clears it.
                            _tessellate = reader.ReadString() == "1";
                        }
                        else if (string.Compare(reader.Name, COORDINATES_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // A failure inside the coordinates parser is caught below, which
                            // leaves the previous coordinates in place.
                            Coordinates = new KmlCoordinates().ParseKml(reader.ReadString());
                        }
                    }
                }
            }
            catch (KmlParsingException ex)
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
