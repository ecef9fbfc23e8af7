/*
 * Describes map data found on disk as content, deriving its name, region and revision from folder
 * names. Each constructor starts from a file, a directory, or a name plus parent path. When the
 * region folder's name is a number, that number becomes the revision and the region is taken from
 * two levels above the path. Tag starts as the region name but is stored separately from Region.
 * ValidateContent rejects reserved folder names.
 */
using System;
using System.IO;

namespace ELTADOR.CoPilot.Central.Business.Content
{
	public class MapDataContentData : ContentData, IRegional
	{
		private const string EXT_DOT_PZP = ".pzp";

		private string _region;
		private int _revision;

		/// <summary>
		/// For a file, the containing folder gives the name, that folder's parent gives the region,
		/// and the file's length gives the size.
		/// </summary>
		public MapDataContentData(FileInfo file)
		{
			_name = file.Directory.Name;
			_path = file.FullName;
			_region = file.Directory.Parent.Name;
			_comments = file.Directory.Parent.Name;
			_size = file.Length;
			_revision = 0;
			_type = ELTADOR.Business.ProductType.MapData;
		}
		public MapDataContentData(DirectoryInfo di)
		{
			_name = di.Name;
			_path = di.FullName;
			_region = di.Parent.Name;
			_comments = di.Parent.Name;
			_size = GetDirectorySize(di);
			_revision = 0;
			_type = ELTADOR.Business.ProductType.MapData;

			// A directory directly under "Maps" is treated as its own region.
			if (_region == "Maps")
			{
				_region = di.Name;
				_comments = di.Name;
			}
			
			int revision = 0;
			
			// For Europe\5\Sub the parent "5" parses, so revision is 5 and, if Sub exists, the
			// region becomes "Europe" from two levels above Sub.
			bool success = Int32.TryParse(_region, out revision);

			if (success)
			{
				_revision = revision;
				
				DirectoryInfo testRegionRoot = new DirectoryInfo(_path);
				
				if (testRegionRoot.Exists)
				{
					_region = testRegionRoot.Parent.Parent.Name;
					_comments = testRegionRoot.Parent.Parent.Name;
				}
			}
		}

		public MapDataContentData(string name, string path, long size)
		{
			this._name = name;
			this._path = path + "\\" + name;
			// LastIndexOf runs on the original path, so for path A\Europe and name Roads this
			// yields Europe\Roads, whose directory part "Europe" becomes the region.
			path = _path.Substring(path.LastIndexOf("\\") + 1);
			_region = System.IO.Path.GetDirectoryName(path);
			_comments = System.IO.Path.GetDirectoryName(path);
			_revision = 0;

			int revision = 0;
			bool success = Int32.TryParse(_region, out revision);
			
			if (success)
			{
				_revision = revision;
				
				DirectoryInfo testRegionRoot = new DirectoryInfo(_path);
				
				if (testRegionRoot.Exists)
				{
					_region = testRegionRoot.Parent.Parent.Name;
					_comments = testRegionRoot.Parent.Parent.Name;
				}
			}
			
			_size = size;
			_type = ELTADOR.Business.ProductType.MapData;
		}

		public override string Name
		{
			get
			{
				return _name;
			}
		}
		public override string Path
		{
			get
			{
				return _path;
			}
		}
		public override long Size
		{
			get
			{
				return _size;
			}
		}
		public override ELTADOR.Business.ProductType ProductType
		{
			get
			{
				return _type;
			}
		}
		public override string ProductId
		{
			get
			{
				return _productId;
			}
			set
			{
				_productId = value.Trim();
			}
		}
		public override int UpdateId
		{
			get
			{
				return _updateId;
			}
			set
			{
				_updateId = value;
			}
		}
		public override string Tag
		{
			get
			{
				return _comments;
			}
			set
			{
				_comments = value;
			}
		}
		public override string Version
		{
			get
			{
				return _version;
			}
		}
		public int Revision
		{
			get
			{
				return _revision;
			}
			set
			{
				_revision = value;
			}
		}

		public string Region
		{
			get
			{
				return _region;
			}
			set
			{
				_region = value;
			}
		}

		public override bool ValidateContent()
		{
			// Names are compared upper-cased, so "Save" and "save" are rejected as well.
			if (_name.ToUpperInvariant() == "SAVE" || 
					_name.ToUpperInvariant() == "PLACES" ||
					_name.ToUpperInvariant() == "DATA" ||
					_name.ToUpperInvariant() == "POLYGONS" ||
					_name.ToUpperInvariant() == "PIC")
			{
				return false;
			}

			return true;
		}
	}
}
