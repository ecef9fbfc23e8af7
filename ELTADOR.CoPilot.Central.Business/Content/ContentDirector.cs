/*
 * Creates typed content objects, choosing the concrete ContentData subclass from a ProductType.
 * The input is either a name, path and size, or a FileInfo or DirectoryInfo from disk. One shared
 * instance is reached through Instance, since the constructor is private. Each BuildContent
 * overload accepts its own set of product types; a type it does not list builds nothing and the
 * call returns null. A built object is returned only when its own ValidateContent check passes.
 * Callers must therefore treat null as either an unsupported type or content that failed
 * validation.
 */
using System;
using System.IO;
using ELTADOR.Business;

namespace ELTADOR.CoPilot.Central.Business.Content
{
    public sealed class ContentDirector
    {
        /// <summary>
        /// Created by the static initializer. The class holds no other state, so every caller
        /// shares this one object.
        /// </summary>
        private static ContentDirector _instance = new ContentDirector();

        public static ContentDirector Instance
        {
            get { return _instance; }
        }

        private ContentDirector() {}

        //** Public Methods **//
        public ContentData BuildContent(string name, string path, long size, ProductType contentType)
        {
            // Handles six types from a name, folder path and size. GPS tracks and voices need the
            // overloads that also take a creation date or a culture, so GPSTrackData passed here
            // returns null.
            ContentData content = null;
            switch (contentType)
            {
                case ProductType.InstalledApplication:
                    content = new ApplicationContentData(name, path, size);
                    break;
                case ProductType.FavoriteData:
                    content = new FavoriteContentData(name, path, size);
                    break;
                case ProductType.MapData:
                    content = new MapDataContentData(name, path, size);
                    break;
                case ProductType.PoiSetData:
                    content = new POISetContentData(name, path, size);
                    break;
                case ProductType.TripData:
                    content = new TripContentData(name, path, size);
                    break;
                case ProductType.ThemeData:
                    content = new ThemeContentData(name, path, size);
                    break;
            }

            // Null here means the type had no case. A built object that fails ValidateContent is
            // dropped too, so both outcomes return null.
            if (content != null)
            {
                if (content.ValidateContent())
                {
                    return content;
                }
            }

            return null;
        }

        /// <summary>
        /// Handles only GPSTrackData, since track objects also record a creation time; any other
        /// type returns null.
        /// </summary>
        public ContentData BuildContent(string name, string path, long size, DateTime dtCreated, ProductType contentType)
        {
            ContentData content = null;
            switch (contentType)
            {
                case ProductType.GPSTrackData:
                    content = new GPSTrackContentData(name, path, size, dtCreated);
                    break;
            }

            if (content != null)
            {
                if (content.ValidateContent())
                {
                    return content;
                }
            }

            return null;
        }

        /// <summary>
        /// Handles only TtsVoices, which also takes the voice's culture along with name, path and
        /// size.
        /// </summary>
        public ContentData BuildContent(string culture, string name, string path, long size, ProductType contentType)
        {
            ContentData content = null;
            switch (contentType)
            {
                case ProductType.TtsVoices:
                    content = new VoiceContentData(culture, name, path, size);
                    break;
            }

            if (content != null)
            {
                if (content.ValidateContent())
                {
                    return content;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the content object given the passed in FileInfo object.
        /// </summary>
        /// <param name="file">FileInfo object</param>
        public ContentData BuildContent(FileInfo file, ProductType contentType)
        {
            // MapStyle is built only by this FileInfo overload.
            ContentData content = null;
            switch (contentType)
            {
                case ProductType.GPSTrackData:
                    content = new GPSTrackContentData(file);
                    break;
                case ProductType.FavoriteData:
                    content = new FavoriteContentData(file);
                    break;
                case ProductType.TripData:
                    content = new TripContentData(file);
                    break;
                case ProductType.MapData:
                    content = new MapDataContentData(file);
                    break;
                case ProductType.MapStyle:
                    content = new MapStyleContentData(file);
                    break;
                case ProductType.PoiSetData:
                    content = new POISetContentData(file);
                    break;
                case ProductType.ThemeData:
                    content = new ThemeContentData(file);
                    break;
                // These three cases leave content null, so they return null just like unlisted
                // types.
                case ProductType.SpatialAudioData:
                    break;
                case ProductType.EnhancedPOISpeechData:
                    break;
                case ProductType.ConsolidatedVoiceData:
                    break;
            }

            if (content != null)
            {
                if (content.ValidateContent())
                {
                    return content;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the content object given the passed in DirectoryInfo object.
        /// </summary>
        /// <param name="di">DirectoryInfo object</param>
        public ContentData BuildContent(DirectoryInfo di, ProductType contentType)
        {
            // Folder-based content is limited to map data, themes, voices, installed applications
            // and POI sets. A folder of any other type returns null.
            ContentData content = null;
            switch (contentType)
            {
                case ProductType.MapData:
                    content = new MapDataContentData(di);
                    break;
                case ProductType.ThemeData:
                    content = new ThemeContentData(di);
                    break;
                case ProductType.TtsVoices:
                    content = new VoiceContentData(di);
                    break;
                case ProductType.InstalledApplication:
                    content = new ApplicationContentData(di);
                    break;
                case ProductType.PoiSetData:
                    content = new POISetContentData(di);
                    break;
            }

            if (content != null)
            {
                if (content.ValidateContent())
                {
                    return content;
                }
            }

            return null;
        }
    }
}
