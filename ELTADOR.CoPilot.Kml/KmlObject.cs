/*
 * Base for every KML model class. It holds the element names used both to write elements and to
 * match them when parsing, a Name that defaults to DEFAULT_NAME, and the GenerateKml contract by
 * which each object writes its own element into a shared XmlTextWriter.
 */
using System;
using System.Xml;

namespace ELTADOR.CoPilot.Kml
{
    /// <summary>
    /// Abstract base class for all KML objects.
    /// </summary>
    [Serializable]
    public abstract class KmlObject
    {
        protected const string COORDINATES_TAG = "coordinates";
        protected const string DESCRIPTION_TAG = "description";
        protected const string DOCUMENT_TAG = "Document";
        protected const string FOLDER_TAG = "Folder";
        protected const string LINESTRING_TAG = "LineString";
        protected const string TESSELATE_TAG = "tessellate";
        protected const string STYLE_TAG = "Style";
        protected const string LINESTYLE_TAG = "LineStyle";
        protected const string ICONSTYLE_TAG = "IconStyle";
        protected const string COLOR_TAG = "color";
        protected const string COLORMODE_TAG = "colorMode";
        protected const string WIDTH_TAG = "width";
        protected const string MULTIGEO_TAG = "Multigeometry";
        protected const string NAME_TAG = "name";
        protected const string PLACEMARK_TAG = "Placemark";
        protected const string POINT_TAG = "Point";
        public const string DEFAULT_NAME = "KMLDEFAULT";

        /// <summary>
        /// Folders and placemarks write this value into their name element, so unnamed ones appear
        /// as DEFAULT_NAME.
        /// </summary>
        private string _name = DEFAULT_NAME;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Implementations write either a complete element or nothing at the writer's current
        /// position, so a parent can call them between its own start and end tags.
        /// </summary>
        public abstract void GenerateKml(XmlTextWriter writer);
    }
}
