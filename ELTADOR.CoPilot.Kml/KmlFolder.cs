/*
 * Represents one KML Folder: it writes its name and placemarks, and it parses a folder element
 * into its name, placemarks and nested folders. Parsing is recursive: each nested Folder element
 * goes to a new KmlFolder through a subtree reader, and each placemark goes to KmlPlacemark the
 * same way.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;

namespace ELTADOR.CoPilot.Kml
{
    [Serializable]
    public class KmlFolder : KmlObject
    {
        /* Folders are here because a kml file *can* have a folder with a placemark but no multigeometry (bare placemark) tag in it */
        private Collection<KmlPlacemark> _placemarks = new Collection<KmlPlacemark>();
        /* This list is here solely for KML import */
        private Collection<KmlFolder> _folders = new Collection<KmlFolder>();

        public Collection<KmlFolder> Folders
        {
            get { return _folders; }
        }

        public Collection<KmlPlacemark> Placemarks
        {
            get { return _placemarks; }
        }

        public override void GenerateKml(XmlTextWriter writer)
        {
            // Only this folder's placemarks are written; folders collected in Folders during
            // parsing are not output here.
            writer.WriteStartElement(FOLDER_TAG);
            writer.WriteElementString(NAME_TAG, Name);
            foreach (KmlPlacemark placemark in _placemarks)
            {
                placemark.GenerateKml(writer);
            }
            writer.WriteEndElement();
        }

        public KmlFolder ParseKml(XmlReader reader)
        {
            try
            {
                // The depth taken before the folder tag is read limits the name check below to
                // direct children of the folder. This way a name inside a nested element cannot
                // overwrite the folder's own name.
                int depth = reader.Depth;
                //skip folder tag
                reader.Read();
                // The folder's own start tag has already been consumed, so this loop never matches
                // it as a Folder element and recurses on the same element.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (string.Compare(reader.Name, NAME_TAG, StringComparison.OrdinalIgnoreCase) == 0 && reader.Depth <= depth + 1)
                        {
                            Name = reader.ReadElementContentAsString();
                        }
                        if (string.Compare(reader.Name, FOLDER_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            _folders.Add(new KmlFolder().ParseKml(reader.ReadSubtree()));
                        }
                        if (string.Compare(reader.Name, PLACEMARK_TAG, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            _placemarks.Add(new KmlPlacemark().ParseKml(reader.ReadSubtree()));
                        }
                    }
                }
            }
            catch (KmlParsingException)
            {
                // Errors from placemarks or nested folders keep their original type; only other
                // exceptions are wrapped as Folder errors.
                throw;
            }
            catch (Exception ex)
            {
                throw new KmlParsingException("Error: " + ex.Message, KmlParsingExceptionType.Folder);
            }
            return this;
        }
    }
}
