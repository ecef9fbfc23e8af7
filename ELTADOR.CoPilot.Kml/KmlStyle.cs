/*
 * Builds the style part of a placemark. KmlStyle groups any number of style types and writes them,
 * in collection order, inside one Style element. KmlIconStyle and KmlLineStyle each carry a
 * KmlColor inherited from the shared base, and KmlLineStyle adds a width.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;

namespace ELTADOR.CoPilot.Kml
{
    [Serializable]
    public abstract class KmlStyleType : KmlObject
    {
        private KmlColor mColor = new KmlColor();

        public KmlColor Color
        {
            get { return mColor; }
            set { mColor = value; }
        }
    }

    [Serializable]
    public class KmlIconStyle : KmlStyleType
    {
        public KmlIconStyle()
            : base()
        {
            // Default icon color is red 0 with green and blue 255; the constructor that takes a
            // color replaces this object.
            Color.Red = 0;
            Color.Blue = Color.Green = 255;
        }

        public KmlIconStyle(KmlColor color)
            : this()
        {
            // The defaults set by this() apply to the replaced KmlColor object. Passing null
            // leaves Color null, and GenerateKml then omits the color.
            Color = color;
        }

        public override void GenerateKml(XmlTextWriter writer)
        {
            writer.WriteStartElement(ICONSTYLE_TAG);
            if (Color != null)
            {
                Color.GenerateKml(writer);
            }
            writer.WriteEndElement();
        }
    }

    [Serializable]
    public class KmlStyle : KmlObject
    {
        private Collection<KmlStyleType> _styleTypes = new Collection<KmlStyleType>();

        public Collection<KmlStyleType> StyleTypes
        {
            get { return _styleTypes; }
        }

        public override void GenerateKml(XmlTextWriter writer)
        {
            // An empty style writes nothing, so a placemark whose style has no style types gets no
            // Style element.
            if (_styleTypes == null || _styleTypes.Count == 0)
            {
                return;
            }
            writer.WriteStartElement(STYLE_TAG);
            foreach (KmlStyleType styleType in _styleTypes)
            {
                styleType.GenerateKml(writer);
            }
            writer.WriteEndElement();
        }
    }

    [Serializable]
    public class KmlLineStyle : KmlStyleType
    {
        /// <summary>
        /// Width used when none is given.
        /// </summary>
        private double _width = 4;

        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public KmlLineStyle()
            : base()
        {
            // Default line color is red 255 with green and blue 0.
            Color.Red = 255;
            Color.Blue = Color.Green = 0;
        }

        public KmlLineStyle(double width)
            : this()
        {
            _width = width;
        }

        public KmlLineStyle(double width, KmlColor color)
            : this(width)
        {
            Color = color;
        }

        public override void GenerateKml(XmlTextWriter writer)
        {
            writer.WriteStartElement(LINESTYLE_TAG);
            // The invariant culture writes a width such as 2.5 as "2.5" whatever the current
            // culture.
            writer.WriteElementString(WIDTH_TAG, _width.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (Color != null)
            {
                Color.GenerateKml(writer);
            }
            writer.WriteEndElement();
        }
    }
}
