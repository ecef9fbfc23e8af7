/*
 * Builds the font and color table groups of an RTF header, giving each font or color a numeric
 * index on first request and the same index on later requests; ToString closes the group without
 * changing state, so entries can still be added afterwards.
 */
using System;
using System.Drawing;
using System.Collections;

namespace ELTADOR.Utilities
{
    #region RtfFontTable
    class RtfFontTable
    {
        private int _numberOfFonts;
        private string _fonttbl;
        private Hashtable _loadedFonts = new Hashtable();

        public RtfFontTable() 
        {
            _fonttbl ="{\\fonttbl{\\f0\\ftahoma Tahoma;}";
        }

        public int UseFont(string fontName)
        {
            if (_loadedFonts.Contains(fontName))
            {
                return (int)_loadedFonts[fontName];
            }
            else
            {
                // Pre-increment skips index 0, already taken by Tahoma, so the first new font gets
                // \f1.
                _fonttbl += ("{\\f" + ++_numberOfFonts + "\\fnil " + fontName + ";}");
                _loadedFonts.Add(fontName, _numberOfFonts);
                return _numberOfFonts;
            }
        }

        public override string ToString()
        {
            return _fonttbl + "}";
        }
    }
    #endregion

    #region RtfColorTable
    class RtfColorTable
    {
        private int _numberOfColors;
        private string _colortbl;
        private Hashtable _loadedColors = new Hashtable();

        public RtfColorTable()
        {
            // The lone semicolon is an empty entry at index 0, so the first color gets 1; for
            // example, the first UseColor(Color.Red) returns 1 and appends \red255\green0\blue0;.
            _colortbl = "{\\colortbl;";
        }

        public int UseColor(Color key)
        {
            if (_loadedColors.ContainsKey(key))
            {
                return (int)_loadedColors[key];
            }
            else
            {
                _colortbl += String.Format("\\red{0}\\green{1}\\blue{2};", key.R, key.G, key.B);
                _loadedColors.Add(key, ++_numberOfColors);
                return _numberOfColors;
            }
        }

        public override string ToString()
        {
            return _colortbl + "}";
        }
    }
    #endregion
}
