/*
 * Represents a KML Placemark: a name, an optional style and one geometry. GenerateKml writes the
 * placemark only when it has a geometry with at least one coordinate. ParseKml reads one Placemark
 * element, matches element names case-sensitively, and hands Point and LineString subtrees to
 * their own parsers; it sets Name and Geometry but never Style.
 */
using System;
using System.Xml;

namespace ELTADOR.CoPilot.Kml
{
    [Serializable]
    public class KmlPlacemark : KmlObject
    {
        /// <summary>
        /// Null until set or parsed; GenerateKml skips the placemark while it is null.
        /// </summary>
        private KmlGeometry _geometry;
        private KmlStyle _style;

        public KmlGeometry Geometry
        {
            get { return _geometry; }
            set { _geometry = value; }
        }
        public KmlStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }

        public KmlPlacemark()
            : base()
        {
        }

        public KmlPlacemark(KmlGeometry geom, KmlStyle style)
            : this()
        {
            _geometry = geom;
            _style = style;
        }

        public override void GenerateKml(XmlTextWriter writer)
        {
            // A placemark with no geometry, or with empty coordinates, writes nothing, not even
            // its name.
            if (_geometry != null && _geometry.Coordinates.IsValid)
            {
                writer.WriteStartElement(PLACEMARK_TAG);
                writer.WriteElementString(NAME_TAG, Name);
                // The style is written before the geometry; a null or empty style adds no element.
                if (_style != null)
                {
                    _style.GenerateKml(writer);
                }
                _geometry.GenerateKml(writer);
                writer.WriteEndElement();
            }
        }

        public KmlPlacemark ParseKml(XmlReader reader)
        {
            try
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Unlike the folder and document parsers, these comparisons are
                        // case-sensitive, so "point" would not be recognized.
                        if (string.Compare(reader.Name, NAME_TAG, StringComparison.Ordinal) == 0)
                        {
                            Name = reader.ReadString();
                        }
                        else if (string.Compare(reader.Name, POINT_TAG, StringComparison.Ordinal) == 0)
                        {
                            // When both a Point and a LineString appear, the later one replaces
                            // the earlier.
                            _geometry = new KmlPoint().ParseKml(reader.ReadSubtree());
                        }
                        else if (string.Compare(reader.Name, LINESTRING_TAG, StringComparison.Ordinal) == 0)
                        {
                            _geometry = new KmlLineString().ParseKml(reader.ReadSubtree());
                        }
                    }
                }
            }
            catch(KmlParsingException)
            {
                // Errors from the geometry parsers keep their own type; all other exceptions
                // become Placemark errors.
                throw;
            }
            catch (Exception ex)
            {
                throw new KmlParsingException("Error: " + ex.Message, KmlParsingExceptionType.Placemark);
            }
            return this;
        }
    }
}
