using System;
using System.IO;

using ELTADOR.Business;
using System.Linq;

namespace ELTADOR.CoPilot.Central.Business.Content
{
	/// <summary>
	/// This class is a representation of a POI set converted for current storage in the
	/// database. In the future (as POI Sets become a directory filled with files), we'll
	/// want to give this class the same variety of constructors that the MapSetContentData
	/// has.
	/// </summary>
	public class POISetContentData : ContentData, IRegional
	{
		private const string POI_DOT_NMS = @"poi.nms";

		private string _region;

		/// <summary>
		/// The POI Folder's name.
		/// </summary>
		public override string Name
		{
			get { return this._name; }
		}

		/// <summary>
		/// Returns the path information.
		/// </summary>
		public override string Path
		{
			get { return _path; }
		}

		/// <summary>
		/// The current region this POI set is loaded in.
		/// </summary>
		public string Region
		{
			get { return _region; }
			set { _region = value; }
		}

		/// <summary>
		/// The total size of the folder.
		/// </summary>
		public override long Size
		{
			get { return this._size; }
		}

		/// <summary>
		/// The product type of this content.
		/// </summary>
		public override ProductType ProductType
		{
			get { return _type; }
		}

		/// <summary>
		/// Set (and retrieve) the ProductID for this POIset, assuming the poiset is located stand-alone.
		/// </summary>
		public override string ProductId
		{
			get { return _productId; }
			// Trim throws on a null value, so a caller must pass a string; surrounding whitespace
			// is removed before it is stored.
			set { _productId = value.Trim(); }
		}

		/// <summary>
		/// Set (and retrieve) the UpdateID for this POIset, assuming the poiset has updates applied.
		/// </summary>
		public override int UpdateId
		{
			get { return _updateId; }
			set { _updateId = value; }
		}


		/// <summary>
		/// Set (and retrieve) our comments.
		/// </summary>
		public override string Tag
		{
			get { return _comments; }
			set { _comments = value; }
		}

		/// <summary>
		/// The version of this content.
		/// </summary>
		public override string Version
		{
			get { return this._version; }
		}

		/// <summary>
		/// A very basic Constructor.
		/// </summary>
		/// <param name="file">A FileInfo</param>
		public POISetContentData( FileInfo file )
		{
			_name = file.Name;
			_path = file.FullName;
			// For a single-file set, the region is taken to be the immediate parent folder,
			// whether or not that is a supported region.
			_region = file.Directory.Name;
			_comments = _region;
			_size = file.Length;
			_type = ProductType.POISet;
		}

		public POISetContentData( DirectoryInfo di )
		{
			_name = di.Name;
			_path = di.FullName;
			_size = GetDirectorySize( di );
			_type = ProductType.POISet;


			DirectoryInfo parent = di.Parent;
			// Walks up the folders until one is named after a supported region. If none is found,
			// _region ends up holding the name of the highest folder reached and _comments is
			// never set. A directory with no parent makes parent null, and the first Name read
			// throws.
			do
			{
				_region = parent.Name;
				if ( CentralDataHelper.SupportedRegions.Contains( _region ) )
				{
					_comments = _region;
					break;
				}
				else
				{
					parent = parent.Parent;
				}
			}
			while ( parent != null );
		}

		/// <summary>
		/// Constructor that inspects based on path information.
		/// </summary>
		/// <param name="name">Name of the POI set.</param>
		/// <param name="path">Path where the POI set lives.</param>
		/// <param name="size">The size of the POI Set</param>
		public POISetContentData( string name, string path, long size )
		{
			_name = name;
			// Here path is the containing folder and is combined with name; the region and
			// comments are left unset.
			_path = System.IO.Path.Combine( path, name );
			_size = size;
			_type = ProductType.POISet;
		}



		/// <summary>
		/// Makes sure the contenet data is valid (or at least as valid as we can tell).
		/// </summary>
		/// <returns>bool</returns>
		public override bool ValidateContent()
		{
			bool isValid = false;

			// go look if the POI set exists
			DirectoryInfo poiSetDir = new DirectoryInfo( _path );

			if ( poiSetDir.Exists )
			{
				// The set is only counted as valid if its folder holds a "poi.nms" file directly;
				// the search does not go into subfolders.
				FileInfo[] nms = poiSetDir.GetFiles( POI_DOT_NMS );
				isValid = nms.Length > 0;
			}
			else if ( File.Exists( _path ) )
			{
				// A single-file set is valid when the file itself is present.
				isValid = true;
			}

			return isValid;
		}
	}
}
