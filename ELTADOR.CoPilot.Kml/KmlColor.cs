/*
 * Holds a colour as four byte channels plus a colour mode, and writes it as KML colour elements.
 * The channels start opaque white and can be set singly, through SetValues, or from any of the
 * constructors. GenerateKml writes them in a fixed alpha-blue-green-red order and adds a mode
 * element only for random colouring.
 */
using System;
using System.Xml;

namespace ELTADOR.CoPilot.Kml
{
    public enum KmlColorMode
    {
        Normal,
        Random,
        /// <summary>
        /// The lowercase member is an alias with the same value as Random, so the comparison in
        /// GenerateKml treats both the same.
        /// </summary>
        random = Random
    }

    [Serializable]
    public class KmlColor : KmlObject, ICloneable
    {
        /// <summary>
        /// A new colour is opaque white.
        /// </summary>
        private byte mRed = 255;
        private byte mGreen = 255;
        private byte mBlue = 255;
        private byte mAlpha = 255;
        /// <summary>
        /// Defaults to Normal, the enum's zero value, so a new colour writes no colorMode element.
        /// </summary>
        private KmlColorMode mColorMode;

        public byte Red
        {
            get { return mRed; }
            set { mRed = value; }
        }
        public byte Green
        {
            get { return mGreen; }
            set { mGreen = value; }
        }
        public byte Blue
        {
            get { return mBlue; }
            set { mBlue = value; }
        }
        public byte Alpha
        {
            get { return mAlpha; }
            set { mAlpha = value; }
        }
        public KmlColorMode ColorMode
        {
            get { return mColorMode; }
            set { mColorMode = value; }
        }

        /// <summary>
        /// Arguments run blue, green, red, alpha to mirror the written order after alpha.
        /// </summary>
        public void SetValues(byte blue, byte green, byte red, byte alpha)
        {
            Blue = blue;
            Green = green;
            Red = red;
            Alpha = alpha;
        }

        public KmlColor()
            : base()
        {
        }
        /// <summary>
        /// Arguments follow the SetValues order, e.g. (0, 0, 255, 255) gives opaque red, written as
        /// ff0000ff.
        /// </summary>
        public KmlColor(byte blue, byte green, byte red, byte alpha)
            : this()
        {
            Blue = blue;
            Green = green;
            Red = red;
            Alpha = alpha;
        }

        public KmlColor(KmlColorMode colorMode)
            : this()
        {
            ColorMode = colorMode;
        }

        /// <summary>
        /// The System.Drawing channels are passed through SetValues in its blue-first order, so
        /// nothing is swapped.
        /// </summary>
        public KmlColor(System.Drawing.Color color)
            : this()
        {
            SetValues(color.B, color.G, color.R, color.A);
        }

        public override void GenerateKml(XmlTextWriter writer)
        {
            // Written as alpha, blue, green, red in two-digit lowercase hex, e.g. opaque red gives
            // ff0000ff.
            writer.WriteElementString
            (
                COLOR_TAG,
                mAlpha.ToString("x2", System.Globalization.CultureInfo.InvariantCulture)
                + mBlue.ToString("x2", System.Globalization.CultureInfo.InvariantCulture)
                + mGreen.ToString("x2", System.Globalization.CultureInfo.InvariantCulture)
                + mRed.ToString("x2", System.Globalization.CultureInfo.InvariantCulture)
            );
            // Normal adds no element here; only the colour value itself is written.
            if (ColorMode == KmlColorMode.Random)
            {
                writer.WriteElementString(COLORMODE_TAG, "random");
            }
        }

        #region ICloneable Members

        public Object Clone()
        {
            // A shallow copy; all fields are value types, so the clone is independent.
            return MemberwiseClone();
        }

        #endregion
    }
}
