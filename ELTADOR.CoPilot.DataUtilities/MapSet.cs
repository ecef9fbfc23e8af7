/*
 * Parses a mapset list XML file into MapSet objects. processMapSetXML looks for top-level MapSet
 * elements whose id matches the numeric code of a major region, returns the match through
 * refParent, and collects that element's qualifying children as MapSets. Each element is read by
 * matching attribute and child names without regard to case, ignoring anything unrecognised. Child
 * elements are sorted into country, state, box, radius and copyPOIs parts. The remaining classes
 * are plain property holders for those parts.
 */
using System;
using ELTADOR.Interop;
using System.Xml;
using System.Collections;

namespace ELTADOR.CoPilot.DataUtilities
{
    public class MapSetXML
    {
        /// <summary>
        /// Returns the qualifying children of the element matching majorRegion. A child built from
        /// an element with no child nodes keeps null country and state arrays and is dropped. A
        /// child is kept if it has any country or state entry, or when bIncludeCities is set. If
        /// nothing matches, refParent is left unchanged and the result is empty; with several
        /// matches, refParent ends as the last one and the children of all of them are collected.
        /// </summary>
        public static MapSet[] processMapSetXML(string mapSetXMLFile,string majorRegion, bool bIncludeCities, ref MapSet refParent)
        {
            ArrayList mapsetList = new ArrayList();
            XmlDocument xmlMapSetList = new XmlDocument();

            // With no resolver, external DTDs or entities referenced by the file are not fetched.
            xmlMapSetList.XmlResolver = null;
            xmlMapSetList.PreserveWhitespace = false; // tabs create empty text nodes.
            xmlMapSetList.Load(mapSetXMLFile);

            // Only MapSet elements directly under the ArrayOfMapSet root are considered as
            // parents.
            XmlNodeList xNodes = xmlMapSetList.SelectNodes("ArrayOfMapSet/MapSet");

            foreach (XmlNode node in xNodes)
            {
                MapSet imMapSet = new MapSet();
                imMapSet = getMapSetFromNode(node);

                // getMajorRegionID returns 0 for an unrecognised code, so only elements with id 0
                // would match in that case.
                if (imMapSet.id == getMajorRegionID(majorRegion))
                {
                    refParent = imMapSet;
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        MapSet refMapSet = new MapSet();
                        refMapSet = getMapSetFromNode(childNode);
                        if (refMapSet.countryMapSets != null && refMapSet.stateMapSets != null)
                        {
                            if (bIncludeCities || refMapSet.countryMapSets.Length > 0 || refMapSet.stateMapSets.Length > 0)
                            {
                                mapsetList.Add(refMapSet);
                            }
                        }
                    }
                }
            }

            return (MapSet[])mapsetList.ToArray(typeof(MapSet));
        }

        /// <summary>
        /// Reads the id, name, type and pid attributes; Convert.ToInt32 throws FormatException on
        /// non-numeric text. The four array properties are set only when the element has child
        /// nodes; otherwise they stay null, which processMapSetXML uses to drop such entries.
        /// </summary>
        private static MapSet getMapSetFromNode(XmlNode mapSetNode)
        {
            MapSet node = new MapSet();
            foreach (XmlAttribute att in mapSetNode.Attributes)
            {
                switch (att.Name.ToLower())
                {
                    case "id":
                        node.id = Convert.ToInt32(att.InnerText); break;
                    case "name":
                        node.name = att.InnerText; break;
                    case "type":
                        node.type = Convert.ToInt32(att.InnerText); break;
                    case "pid":
                        node.pID = Convert.ToInt32(att.InnerText); break;
                    default:
                        break;
                }
            }
            // Because whitespace is not preserved, indentation alone does not make this count
            // greater than zero.
            if (mapSetNode.ChildNodes.Count > 0)
            {
                ArrayList countryNodes = new ArrayList();
                ArrayList boxNodes = new ArrayList();
                ArrayList stateNodes = new ArrayList();
                ArrayList copyPOIses = new ArrayList();
                foreach (XmlNode childNode in mapSetNode.ChildNodes)
                {
                    switch (childNode.Name.ToLower())
                    {
                        case "country":
                            countryNodes.Add(getCountryMapSetFromNode(childNode));
                            break;
                        case "state":
                            stateNodes.Add(getStateMapSetFromNode(childNode));
                            break;
                        case "box":
                            boxNodes.Add(getBoxMapSetFromNode(childNode));
                            break;
                        case "radius":
                            // Only the last radius child is kept, since each one replaces the
                            // previous value.
                            node.radiusMapSet = getRadiusMapSetFromNode(childNode);
                            break;
                        case "copypois":
                            copyPOIses.Add(getCopyPOIsFromNode(childNode));
                            break;
                        default:
                            break;
                    }
                }
                node.countryMapSets = (CountryMapSet[])countryNodes.ToArray(typeof(CountryMapSet));
                node.stateMapSets = (StateMapSet[])stateNodes.ToArray(typeof(StateMapSet));
                node.boxMapSets = (BoxMapSet[])boxNodes.ToArray(typeof(BoxMapSet));
                // Holds one string per copyPOIs child: its sets attribute, or an empty string when
                // that attribute is absent.
                node.copyPOIs = (string[])copyPOIses.ToArray(typeof(string));
            }
            return node;
        }

        /// <summary>
        /// Reads code, which must be numeric or Convert.ToInt32 throws, and name; other attributes
        /// are ignored.
        /// </summary>
        private static StateMapSet getStateMapSetFromNode(XmlNode stateMapSetNode)
        {
            StateMapSet node = new StateMapSet();
            foreach (XmlAttribute att in stateMapSetNode.Attributes)
            {
                switch (att.Name.ToLower())
                {
                    case "code":
                        node.code = Convert.ToInt32(att.InnerText); break;
                    case "name":
                        node.name = att.InnerText; break;
                    default:
                        break;
                }
            }
            return node;
        }

        private static CountryMapSet getCountryMapSetFromNode(XmlNode countryMapSetNode)
        {
            CountryMapSet node = new CountryMapSet();
            foreach (XmlAttribute att in countryMapSetNode.Attributes)
            {
                switch (att.Name.ToLower())
                {
                    case "code":
                        node.code = Convert.ToInt32(att.InnerText); break;
                    case "name":
                        node.name = att.InnerText; break;
                    default:
                        break;
                }
            }
            return node;
        }

        /// <summary>
        /// Reads the code, x, y, x2 and y2 integers exactly as written in the attributes; missing
        /// ones stay 0 and no unit conversion is done.
        /// </summary>
        private static BoxMapSet getBoxMapSetFromNode(XmlNode boxMapSetNode)
        {
            BoxMapSet node = new BoxMapSet();

            foreach (XmlAttribute att in boxMapSetNode.Attributes)
            {
                switch (att.Name.ToLower())
                {
                    case "code":
                        node.code = Convert.ToInt32(att.InnerText); break;
                    case "x":
                        node.x = Convert.ToInt32(att.InnerText); break;
                    case "x2":
                        node.x2 = Convert.ToInt32(att.InnerText); break;
                    case "y":
                        node.y = Convert.ToInt32(att.InnerText); break;
                    case "y2":
                        node.y2 = Convert.ToInt32(att.InnerText); break;
                    default:
                        break;
                }
            }
            return node;
        }
        
        private static RadiusMapSet getRadiusMapSetFromNode(XmlNode radiusMapSetNode)
        {
            RadiusMapSet node = new RadiusMapSet();

            foreach (XmlAttribute att in radiusMapSetNode.Attributes)
            {
                switch (att.Name.ToLower())
                {
                    case "code":
                        node.code = Convert.ToInt32(att.InnerText); break;
                    case "x":
                        node.x = Convert.ToInt32(att.InnerText); break;
                    case "y":
                        node.y = Convert.ToInt32(att.InnerText); break;
                    case "r":
                        node.r = Convert.ToInt32(att.InnerText); break;
                    default:
                        break;
                }
            }
            return node;
        }

        /// <summary>
        /// Returns the sets attribute text, or an empty string when it is absent, which
        /// CarveDefinedJurisdictions skips.
        /// </summary>
        private static String getCopyPOIsFromNode(XmlNode copyPOIsNode)
        {
            String node = String.Empty;
            foreach (XmlAttribute att in copyPOIsNode.Attributes)
            {
                switch (att.Name.ToLower())
                {
                    case "sets":
                        node = att.InnerText; break;
                    default:
                        break;
                }
            }
            return node;
        }

        /// <summary>
        /// Matches the region code case-sensitively and returns the corresponding
        /// MapSetMajorRegionID value as an int; any other code, including null, returns 0.
        /// </summary>
        private static int getMajorRegionID(string majorRegion)
        {
            int majorRegionID = 0;
            switch (majorRegion)
            {
                case "AF": majorRegionID = (int)MapSetMajorRegionID.AFRICA; break;
                case "AS": majorRegionID = (int)MapSetMajorRegionID.ASIA; break;
                case "EU": majorRegionID = (int)MapSetMajorRegionID.EUROPE; break;
                case "ME": majorRegionID = (int)MapSetMajorRegionID.MIDDLE_EAST; break;
                case "SEA": majorRegionID = (int)MapSetMajorRegionID.SOUTHEAST_ASIA; break;
                case "NA": majorRegionID = (int)MapSetMajorRegionID.NORTH_AMERICA; break;
                case "OC": majorRegionID = (int)MapSetMajorRegionID.OCEANIA; break;
                case "SA": majorRegionID = (int)MapSetMajorRegionID.SOUTH_AMERICA; break;
            }
            return majorRegionID;
        }
    }

    /// <summary>
    /// Holds one parsed MapSet element. The array properties stay null unless the element had child
    /// nodes, and the numeric fields start at 0.
    /// </summary>
    public class MapSet
    {
        private int _id = new int();
        private int _pID = new int();
        private int _type = new int();
        private string _name;
        private CountryMapSet[] _countryMapSets;
        private StateMapSet[] _stateMapSets;
        private BoxMapSet[] _boxMapSets;
        private RadiusMapSet _radiusMapSet;
        private string[] _copyPOIs;

        public int id { get { return _id; } set { _id = value; } }
        public int pID { get { return _pID; } set { _pID = value; } }
        public int type { get { return _type; } set { _type = value; } }
        public string name { get { return _name; } set { _name = value; } }
        public CountryMapSet[] countryMapSets { get { return _countryMapSets; } set { _countryMapSets = value; } }
        public StateMapSet[] stateMapSets { get { return _stateMapSets; } set { _stateMapSets = value; } }
        public BoxMapSet[] boxMapSets { get { return _boxMapSets; } set { _boxMapSets = value; } }
        public RadiusMapSet radiusMapSet { get { return _radiusMapSet; } set { _radiusMapSet = value; } }
        public String[] copyPOIs { get { return _copyPOIs; } set { _copyPOIs = value; } }
    }

    /// <summary>
    /// Code and name of a country entry inside a MapSet element.
    /// </summary>
    public class CountryMapSet
    {
        private int _code;
        private string _name;

        public int code { get { return _code; } set { _code = value; } }
        public string name { get { return _name; } set { _name = value; } }
    }

    /// <summary>
    /// Code and name of a state entry inside a MapSet element.
    /// </summary>
    public class StateMapSet
    {
        private int _code;
        private string _name;

        public int code { get { return _code; } set { _code = value; } }
        public string name { get { return _name; } set { _name = value; } }
    }

    /// <summary>
    /// Code and two corner points from a box element, stored as the integers read from the
    /// attributes.
    /// </summary>
    public class BoxMapSet
    {
        private int _code;
        private int _x;
        private int _x2;
        private int _y;
        private int _y2;

        public int code { get { return _code; } set { _code = value; } }
        public int x { get { return _x; } set { _x = value; } }
        public int x2 { get { return _x2; } set { _x2 = value; } }
        public int y { get { return _y; } set { _y = value; } }
        public int y2 { get { return _y2; } set { _y2 = value; } }

    }

    /// <summary>
    /// Code, centre x and y, and radius r from a radius element, stored as read from its
    /// attributes.
    /// </summary>
    public class RadiusMapSet
    {
        private int _code;
        private int _x;
        private int _y;
        private int _r;

        public int code { get { return _code; } set { _code = value; } }
        public int x { get { return _x; } set { _x = value; } }
        public int y { get { return _y; } set { _y = value; } }
        public int r { get { return _r; } set { _r = value; } }
    }
}
