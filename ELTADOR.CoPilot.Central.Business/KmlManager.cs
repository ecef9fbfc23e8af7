/*
 * Reads a KML file into named sets of placemarks and writes a KmlDocument back out as KML.
 * ParseKml parses each element of the file into a KmlDocument and passes its folders to
 * _checkFolder. _checkFolder recurses into subfolders and keeps only placemarks with valid
 * coordinates. Placemarks and folders named KMLDEFAULT get generated names from DefaultPlaceName
 * and DefaultSetName, with a running set count in NumSets that the constructor can seed.
 * GenerateKml is static and uses no instance state.
 */
using System;
using System.Text;
using System.Collections.ObjectModel;
using ELTADOR.CoPilot.Kml;
using System.Xml;

namespace ELTADOR.CoPilot.Central.Business
{
    [Serializable()]
    public class KmlManager
    {
        private Collection<PlacemarkSet> _placemarkSets;
        /// <summary>
        /// Counts the sets named so far. Seeding it continues an existing numbering, e.g.
        /// KmlManager(3) makes the next default set name end in 4.
        /// </summary>
        private int _numSets;

        //** Properties **//
        private string _defaultSetName = GlobalResources.KMLManager_POISet;
        public string DefaultSetName
        {
            get { return _defaultSetName; }
            set { _defaultSetName = value; }
        }

        private string _defaultPlaceName = GlobalResources.KML_Manager_NewPlace;
        public string DefaultPlaceName
        {
            get { return _defaultPlaceName; }
            set { _defaultPlaceName = value; }
        }


        public Collection<PlacemarkSet> PlacemarkSets
        {
            get { return _placemarkSets; }
        }
        public int NumSets
        {
            get { return _numSets; }
            set { _numSets = value; }
        }
        //** end Properties **//

        //** Constructor **//
        public KmlManager(int numSets)
        {
            _numSets = numSets;
        }

        public KmlManager()
            : this(0) { }


        //** Public Methods **//
        public bool ParseKml(string kmlFile)
        {
            bool rc = false;

            if (!String.IsNullOrEmpty(kmlFile))
            {
                try
                {
                    // Each call starts a fresh collection, dropping sets from any earlier parse.
                    _placemarkSets = new Collection<PlacemarkSet>();
                    using (XmlTextReader reader = new XmlTextReader(kmlFile))
                    {
                        // With no resolver, external DTDs or entities named in the file are not
                        // fetched.
                        reader.XmlResolver = null;
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                // Every element node met here is parsed as its own subtree.
                                KmlDocument doc = new KmlDocument().ParseKml(reader.ReadSubtree());

                                if (doc.FolderCount > 0)
                                {
                                    foreach (KmlFolder folder in doc.Folders)
                                    {
                                        _checkFolder(folder);
                                    }
                                }

                            }
                        }

                    }

                    rc = true;
                }
                catch(KmlParsingException ex)
                {
                    ex.ToString();
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
            return rc;
        }

        /// <summary>
        /// Works depth-first: subfolders are handled before the folder's own placemarks, so nested
        /// sets are added ahead of their parent's set. A folder left with no valid placemark adds
        /// no set and uses no set number.
        /// </summary>
        private void _checkFolder(KmlFolder folder)
        {
            foreach (KmlFolder subFolder in folder.Folders)
            {
                _checkFolder(subFolder);
            }

            PlacemarkSet plmrkSet = new PlacemarkSet();
            foreach (KmlPlacemark pmark in folder.Placemarks)
            {
                if (pmark.Geometry.Coordinates.IsValid)
                {
                    pmark.Name = _generateNewPlaceName(plmrkSet, pmark.Name);
                    plmrkSet.Placemarks.Add(pmark);
                }
            }

            if (plmrkSet.Placemarks.Count > 0)
            {
                plmrkSet.Name = _generateNewSetName(folder.Name);
                _placemarkSets.Add(plmrkSet);
            }
        }

        /// <summary>
        /// Writes an indented UTF-8 file with a kml root in the KML namespace and lets the document
        /// write the content. A blank file name writes nothing and returns false. A null name or
        /// any write failure is caught and also returns false.
        /// </summary>
        public static bool GenerateKml(KmlDocument document, string kmlFile)
        {
            bool rc = false;

            try
            {
                if (kmlFile.Trim().Length > 0)
                {
                    using (System.Xml.XmlTextWriter xmlWriter = new System.Xml.XmlTextWriter(kmlFile, System.Text.Encoding.UTF8))
                    {
                        xmlWriter.Formatting = System.Xml.Formatting.Indented;
                        xmlWriter.WriteStartDocument();
                        xmlWriter.WriteStartElement("kml", "http://www.opengis.net/kml/2.2");

                        document.GenerateKml(xmlWriter);

                        xmlWriter.WriteEndElement(); // kml tag
                        xmlWriter.WriteEndDocument();
                        xmlWriter.Flush();
                    }
                    rc = true;
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            return rc;
        }

        /// <summary>
        /// Advances the count for every set named, default or not. With the count at 0, a folder
        /// named KMLDEFAULT becomes DefaultSetName plus " 1", while a named folder keeps its name
        /// but still uses up a number.
        /// </summary>
        private string _generateNewSetName(string currentName)
        {
            _numSets++;

            if (currentName == "KMLDEFAULT")
            {
                return _defaultSetName + " " + _numSets.ToString();
            }
            else
            {
                return currentName;
            }
        }

        /// <summary>
        /// A KMLDEFAULT placemark is numbered by how many placemarks the set already holds. The
        /// first gets plain DefaultPlaceName and later ones get " 1", " 2" and so on, counting
        /// every kept placemark, named or not.
        /// </summary>
        private string _generateNewPlaceName(PlacemarkSet plmrkSet, string currentName)
        {
            if (currentName == "KMLDEFAULT")
            {
                int numMarks = plmrkSet.Placemarks.Count;
                if (numMarks == 0)
                {
                    return _defaultPlaceName;
                }
                else
                {
                    return _defaultPlaceName + " " + plmrkSet.Placemarks.Count.ToString(); 
                }
            }
            else
            {
                return currentName;
            }
        }
    }
}
