/*
 * Models a KML Document as a list of folders, filled from an XML reader or written back out. The
 * constructor creates folder index 0, which collects placemarks found outside any folder during
 * parsing; parsed folders are appended after it. Each folder and each loose placemark is parsed
 * from its own subtree reader.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;

namespace ELTADOR.CoPilot.Kml
{
    /// <summary>
    /// Class that handles storing methods related to a kml document
    /// </summary>
    [Serializable]
    public class  KmlDocument : KmlObject
    {
        private Collection<KmlFolder> _folders = new Collection<KmlFolder>();

        public int FolderCount
        {
            get { return Folders.Count; }
        }
        
        public Collection<KmlFolder> Folders
        {
            get { return _folders; }
        }

        public KmlDocument()
        {
            // ParseKml relies on this default folder at index 0 for loose placemarks; without it,
            // adding one would throw.
            _folders.Add(new KmlFolder());
        }

        public override void GenerateKml(XmlTextWriter writer)
        {
            writer.WriteStartElement(DOCUMENT_TAG);
            foreach (KmlFolder folder in _folders)
            {
                // Folders without placemarks, such as an unused default folder, are left out. The
                // document's own Name is not written.
                if (folder.Placemarks.Count > 0)
                {
                    folder.GenerateKml(writer);
                }
            }
            writer.WriteEndElement();
        }

        public KmlDocument ParseKml(XmlReader reader)
        {
            try
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (string.Compare(reader.Name, NAME_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // ReadInnerXml also moves the reader past the name element.
                            Name = reader.ReadInnerXml();
                        }
                        if (string.Compare(reader.Name, FOLDER_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            _folders.Add(new KmlFolder().ParseKml(reader.ReadSubtree()));
                        }
                        if (string.Compare(reader.Name, PLACEMARK_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            _folders[0].Placemarks.Add(new KmlPlacemark().ParseKml(reader.ReadSubtree()));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a KmlParsingException raised by a folder or placemark,
                // is rewrapped here with the Document type.
                throw new KmlParsingException("Error: " + ex.Message, KmlParsingExceptionType.Document);
            }
            return this;
        }
    }
}
