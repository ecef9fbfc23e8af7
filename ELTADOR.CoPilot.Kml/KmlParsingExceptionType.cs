/*
 * Tags a KmlParsingException with the kind of element whose parsing failed.
 */
namespace ELTADOR.CoPilot.Kml
{
    public enum KmlParsingExceptionType
    {
        Coordinate,
        Point,
        LineString,
        Placemark,
        Folder,
        Document,
        Unknown
    }
}
