/*
 * Wraps a store map-set record with the versions that carry a positive price and the license state
 * read from FootprintReader. The newest version and the newest licensed version are chosen by
 * comparing Version strings among available versions. Prices for a currency come from the newest
 * version. HasFreeUpdate combines these with fixed provider, region and quarter-year rules, and
 * RefreshLicenseInfo re-reads licenses for the set and its versions.
 */
using System;
using System.Collections.Generic;
using ELTADOR.CoPilot.Central.Business.ELTADORStore;
using System.Collections.ObjectModel;

namespace ELTADOR.CoPilot.Central.Business
{
	public class MapSet : DownloadableMapData
	{
		private List<MapSetVersion> _versions;

		private bool _licenseDiscovered;
		/// <summary>
		/// True only when FootprintReader reports an active license for this set's own ID.
		/// LicenseDiscovered can also be set from outside, for example by a licensed ancestor.
		/// </summary>
		private bool _licenseDiscoveredEntryPoint;

		public bool LicenseDiscovered
		{
			get
			{
				return _licenseDiscovered;
			}
			set
			{
				_licenseDiscovered = value;
			}
		}

		public bool CurrentlyLicensed
		{
			get
			{
				foreach (MapSetVersion msv in _versions)
				{
					if (msv.Licensed)
						return true;
				}

				return false;
			}
		}

    public bool IsLicensedDiscoveredEntryPoint 
    {
      get
      {
				return _licenseDiscoveredEntryPoint;
      }
      set
      {
				_licenseDiscoveredEntryPoint = value;
      }
    }

		public MapSetVersion NewestVersion
		{
			get
			{
        return _getNewestMapVersion();
			}
		}

    public MapSetVersion NewestLicensedVersion
    {
      get
      {
        return _getNewestLicensedMapVersion();
      }
    }

    public ReadOnlyCollection<MapSetVersion> Versions
    {
      get
      {
        return _versions.AsReadOnly();
      }
    }

		/// <summary>
		/// Builds a set around a single version; ID and the other record fields keep their
		/// defaults, and LicenseDiscovered follows the version's Licensed flag.
		/// </summary>
		public MapSet(MapSetVersion version)
		{
			_versions = new List<MapSetVersion>();
			_versions.Add(version);

      LicenseDiscovered = version.Licensed;
		}

    public MapSet(DownloadableMapData mapData)
    {
      ID = mapData.ID;
      Name = mapData.Name;
      ParentID = mapData.ParentID;
      ReleaseDate = mapData.ReleaseDate;
      Text = mapData.Text;
      LicenseDiscovered = IsLicensedDiscoveredEntryPoint = FootprintReader.Instance.GetActiveLicensesByMapID(ID).Count > 0;

      _versions = new List<MapSetVersion>();

			// A version is kept once if any of its prices is above zero; versions priced only at
			// zero are left out.
			foreach (DownloadableMapDataVersion data in mapData.Versions)
			{
				foreach (MapDataPrice price in data.Prices)
				{
					if (price.Price > 0)
					{
						MapSetVersion msv = new MapSetVersion(data);
						_versions.Add(msv);

						break;
					}
				}
			}
			
    }

		public float FindPrice(int currencyId)
		{
			float price = 0;
			MapDataPrice mdp = _findPriceObject(currencyId);
			if(mdp != null)
				price = mdp.Price;

			return price;
		}

		public float FindUpgradePrice(int currencyId)
		{
			float price = 0;
			MapDataPrice mdp = _findPriceObject(currencyId);
			if (mdp != null)
				price = mdp.UpgradePrice;

			return price;
		}

		/// <summary>
		/// Returns null when there is no available version or no price for currencyId, which makes
		/// FindPrice and FindUpgradePrice return 0.
		/// </summary>
		private MapDataPrice _findPriceObject(int currencyId)
		{
			MapDataPrice price = null;

      DownloadableMapDataVersion version = _getNewestMapVersion();
      if (version == null)
        return price;

			for (int i = 0; i < version.Prices.Length; i++)
			{
				if (version.Prices[i].CurrencyId == currencyId)
				{
					price = version.Prices[i];
					break;
				}
			}

			return price;
		}

		/// <summary>
		/// Requires a discovered license and an available newest version. The first rule compares
		/// the newest QuarterYear as a string with the cutoff for appVersion; the other rules need
		/// exact pairs of licensed and newest QuarterYear values for given providers and region
		/// prefixes.
		/// </summary>
		public bool HasFreeUpdate(string appVersion)
		{
			string versionCutoff = _getVersionCutoff(appVersion);

			if (LicenseDiscovered && NewestVersion != null)
			{
				if ((NewestVersion.Provider == "ELTADOR") && (NewestVersion.Region.StartsWith("NA")) && (NewestVersion.QuarterYear.CompareTo(versionCutoff) <= 0))
					return true;
        else if ((NewestLicensedVersion != null) && 
          (NewestVersion.Provider == "NT") && (NewestVersion.Region.StartsWith("EU")) && 
          (NewestLicensedVersion.QuarterYear.StartsWith("2009")) && (NewestVersion.QuarterYear.Equals("2010.03")))
          return true;
			  else if ((NewestLicensedVersion != null) && 
          (NewestVersion.Provider == "NT") && (NewestVersion.Region.StartsWith("EU")) && 
          (NewestLicensedVersion.QuarterYear.Equals("2010.03")) && (NewestVersion.QuarterYear.Equals("2011.02")))
			    return true;
        else if ((NewestLicensedVersion != null) && 
          (NewestVersion.Provider == "NT") && (NewestVersion.Region.StartsWith("OC")) && 
          (NewestLicensedVersion.QuarterYear.StartsWith("2009")) && (NewestVersion.QuarterYear.Equals("2010.04")))
          return true;
			}

			return false;
		}

		private string _getVersionCutoff(string version)
		{
			string cutoff = "2013.00";
			// Any appVersion starting with "9", including "90", gets the lower cutoff; "10" and
			// every other value get the default.
			if (version.StartsWith("9"))
				cutoff = "2012.00";
			else if (version.StartsWith("10"))
				cutoff = "2013.00";
			return cutoff;
		}

    internal void RefreshLicenseInfo()
    {
      LicenseDiscovered = IsLicensedDiscoveredEntryPoint = FootprintReader.Instance.GetActiveLicensesByMapID(ID).Count > 0;
      foreach (MapSetVersion version in _versions)
      {
        version.RefreshLicenseInfo();
      }
    }

    private MapSetVersion _getNewestMapVersion()
    {
			if (Versions.Count == 0)
				return null;

			MapSetVersion result = null;
			// Starting from the empty string lets the first available version win. Later versions
			// replace it only if they compare greater as strings, so "9" ranks above "10".
			// Unavailable versions never count, so null can come back even when Versions is not
			// empty.
			string newestVersion = string.Empty;

			foreach (MapSetVersion map in Versions)
			{
				if (map.Available && (map.Version.CompareTo(newestVersion) > 0))
				{
					result = map;
					newestVersion = map.Version;
				}
			}

      return result;
    }

    private MapSetVersion _getNewestLicensedMapVersion()
    {
			if (Versions.Count == 0)
				return null;

      MapSetVersion result = null;
      string newestVersion = string.Empty;

      foreach (MapSetVersion map in Versions)
      {
				// Same search as _getNewestMapVersion, limited to licensed versions.
				if (map.Available && map.Licensed && (map.Version.CompareTo(newestVersion) > 0))
        {
          result = map;
          newestVersion = map.Version;
        }
      }

      return result;
    }
	}
}
