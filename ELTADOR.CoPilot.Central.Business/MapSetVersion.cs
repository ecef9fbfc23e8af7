using System;
using System.Collections.Generic;

using ELTADOR.Business;
using ELTADOR.CoPilot.DataUtilities;
using ELTADOR.CoPilot.Central.Business.ELTADORStore;
using System.Collections.ObjectModel;
using ELTADOR.CoPilot.Central.Business;

namespace ELTADOR.CoPilot.Central.Business
{
	/// <summary>
	/// A small value object class representing the map information as decoded from the
	/// PART_NUMBER key that the backend store has generated and placed in the map data
	/// </summary>
	public class MapSetVersion : DownloadableMapDataVersion
	{
		private const char PERIOD_DELIMITER = '.';

		private bool	_licensed;
		private String	_provider;
		private String	_quarterYear;
		private String	_regionAbbr;

		/// <summary>
		/// Says whether this user owns a license for this map.
		/// </summary>
		public bool Licensed
		{
			get { return this._licensed; }
			set { this._licensed = value; }
		}

		/// <summary>
		/// The Atlas Provider from which this map set derives
		/// </summary>
		public String Provider
		{
			get { return _provider; }
		}

		/// <summary>
		/// The quarter-year
		/// </summary>
		public String QuarterYear
		{
			get { return _quarterYear; }
		}

		/// <summary>
		/// The region abbrviation (makes life easier).
		/// </summary>
		public String Region
		{
			get { return _regionAbbr; }
		}

		#region Constructors

		/// <summary>
		/// Constructor that simply takes in a version pointing to a map set.
		/// </summary>
		public MapSetVersion( string quarterYear, string provider, string regionAbbr, bool licensed, bool available )
		{
			_quarterYear = quarterYear;
			_provider = provider;
			_regionAbbr = regionAbbr;
			// Version is rebuilt as provider.region.quarterYear, for example "ta.EU.2010.03", so
			// it matches the format the other constructor produces.
			Version = string.Format( "{0}.{1}.{2}", _provider, _regionAbbr, _quarterYear );
			Licensed = licensed;
			Available = available;
		}

		/// <summary>
		/// Constructor. Takes a map version object and does parsing on the version info to build
		/// other relevant data. It also checks the licenses this user has for the map.
		/// </summary>
		/// <param name="version">The version data that comes straight from the backend.</param>
		public MapSetVersion( DownloadableMapDataVersion version )
		{
			Dictionary<string, string> packerAttributesDict = new Dictionary<string, string>();
			// The parsed name has to yield "quarteryear", "provider" and "region"; if any of these
			// keys is missing, the dictionary lookups below throw KeyNotFoundException.
			Packer.ExtractContentAttributesFromName( version.Version, packerAttributesDict );

			// set our attribute information
			ID = version.ID;
			Directory = version.Directory;
			FileSize = version.FileSize;
			ProductID = version.ProductID;
			ReleaseDate = version.ReleaseDate;
			UnpackedSize = version.UnpackedSize;
			URL = version.URL;
			Prices = version.Prices;
			Available = version.Available;
			SKU = version.SKU;

			// now set the produced ones
			_quarterYear = packerAttributesDict[ "quarteryear" ];
			_provider = packerAttributesDict[ "provider" ];
			_regionAbbr = packerAttributesDict[ "region" ];
			Version = string.Format( "{0}.{1}.{2}", _provider, _regionAbbr, _quarterYear );

			// check for licenses that this user has for this map
			Licensed = _checkForLicense( ID );
		}

		#endregion

		/// <summary>
		/// Re-runs the licence check for the same ID, so that a change in the user's active
		/// licences shows up without building a new object.
		/// </summary>
		internal void RefreshLicenseInfo()
		{
			Licensed = _checkForLicense( ID );
		}

		/// <summary>
		/// Makes checks with the license manager to see whether the current user has a license
		/// for the map set that this version represents.
		/// </summary>
		/// <param name="mapId">The system-generated id for this map from the store</param>
		/// <returns>True if a valid license is found for this User/Map combination, false
		/// otherwise</returns>
		private bool _checkForLicense( long mapId )
		{
			ReadOnlyCollection<CoPilotLicense> licenses =
				FootprintReader.Instance.GetActiveLicensesByMapID( mapId );

			foreach ( CoPilotLicense license in licenses )
			{
				foreach ( CoPilotDataRegion region in license.DataRegions )
				{
					// A region whose provider is "error" and whose quarter year is "0.00" counts
					// as licensing every version of this map.
					if ( region.Provider == "error" && region.QuarterYear == "0.00" )
					{
						return true;
					}
					else if ( region.QuarterYear == this.QuarterYear )
					{
						return true;
					}
					else if ( region.QuarterYear.StartsWith( "2009" ) &&
						region.Provider.ToLower() == "nt" &&
						this._provider.ToLower() == "ta" )
					{
						return true;
					}
					else if ( region.Provider.ToLower() == "nt" &&
						this._provider.ToLower() == "nt" &&
						region.QuarterYear.StartsWith( "2009" ) &&
						this.QuarterYear == "2010.03" )
					{
						return true;
					}
					else if ( region.Provider.ToLower() == "nt" &&
						this._provider.ToLower() == "nt" &&
						region.QuarterYear == "2010.03" &&
						this.QuarterYear == "2011.02" )
					{
						return true;
					}
					else if ( region.Provider.ToLower() == "nt" &&
						this._provider.ToLower() == "nt" &&
						this._regionAbbr == "OC" &&
						region.QuarterYear.StartsWith( "2009" ) &&
						this.QuarterYear == "2010.04" )
					{
						return true;
					}
				}
			}
			// False is returned both when no licence matches and when the map has no active
			// licences at all.
			return false;
		}
	}
}
