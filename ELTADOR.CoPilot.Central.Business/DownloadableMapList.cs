/*
 * Keeps the flat list of map sets returned by the store and serves it as a tree linked by
 * ParentID, where -1 marks the top level. Fill builds the list when the asynchronous map-set call
 * completes, spreads licenses from licensed entry points down to their descendants, and raises
 * MapListReady with the top level. Later calls raise it with the children of a chosen parent.
 * _currentParent remembers that parent so RefreshLicenseInfo and ChangeCurrency can redraw the
 * same level.
 */
using System;
using System.Collections.Generic;
using ELTADOR.CoPilot.Central.Business.ELTADORStore;
using System.Diagnostics;
using System.Collections.ObjectModel;

namespace ELTADOR.CoPilot.Central.Business
{
	public class DownloadableMapList
	{
		private List<MapSet> _downloadableMaps;
		private long _currentParent;
		public MapListReadyEventHandler MapListReady;
		public EventHandler<MapDataSelectedEventArgs> MapSetRefresh;

		public DownloadableMapList()
		{
			_currentParent = -1;
		}

		public void Fill(object sender, GetMapSetsCompletedEventArgs e)
		{
      Trace.WriteLine(string.Format("{0}: Map Set asynch completed.", DateTime.Now.ToString()));

			if (e.Error == null)
			{
				DownloadableMapData[] mapSets = e.Result ?? new DownloadableMapData[0];

				_downloadableMaps = new List<MapSet>();
				// A successful result with a null array is treated as an empty list.
				foreach (DownloadableMapData downloadedData in mapSets)
				{
					MapSet mds = new MapSet(downloadedData);
					_downloadableMaps.Add(mds);
				}

        // Propagation runs only after every set is in the list, because _licenseChildren looks
        // children up in it.
        foreach (MapSet mapStore in _downloadableMaps)
        {
          if (mapStore.IsLicensedDiscoveredEntryPoint)
          {
            _licenseChildren(mapStore, mapStore);
          }
        }

        List<MapSet> resultSet = _findChildren(-1);
        _onMapListReady(resultSet);
			}
			else
			{
				// On error nothing is raised, and a list from an earlier Fill stays in place.
				Common.LogErrorMessage(e.Error);
			}
		}

    public void RefreshLicenseInfo()
    {
			if (_downloadableMaps != null)
			{
				List<MapSet> refreshedMaps = _findChildren(-1);
				// Only top-level sets re-read their licenses here; deeper sets keep their
				// entry-point flags, although the pass below can still mark them.
				foreach (MapSet map in refreshedMaps)
				{
					map.RefreshLicenseInfo();
				}

				foreach (MapSet mapStore in _downloadableMaps)
				{
					if (mapStore.IsLicensedDiscoveredEntryPoint)
					{
						_licenseChildren(mapStore, mapStore);
					}
				}

				refreshedMaps = _findChildren(_currentParent);
				_onMapListReady(refreshedMaps);
			}
    }
		
		/// <summary>
		/// Walks every descendant of parentSet depth-first and marks each one as
		/// license-discovered. When entry holds a license, the first version in each descendant
		/// whose QuarterYear matches entry's newest licensed version is marked licensed.
		/// </summary>
		private void _licenseChildren(MapSet entry, MapSet parentSet)
		{
      List<MapSet> children = _findChildren(parentSet.ID);
			if (children.Count > 0)
			{
				foreach (MapSet child in children)
				{
					child.LicenseDiscovered = true;

          if (entry.CurrentlyLicensed)
          {
            foreach (MapSetVersion version in child.Versions)
            {
              if ((entry.NewestLicensedVersion != null) && (version.QuarterYear == entry.NewestLicensedVersion.QuarterYear))
              {
                version.Licensed = true;
                break;
              }
            }
          }

          _licenseChildren(entry, child);
				}
			}
		}

		public void FindChildren(long mapID)
		{
			_currentParent = mapID;
			List<MapSet> childList = _findChildren(mapID);
			_onMapListReady(childList);
		}
		
		public void ChangeCurrency(long mapSetId)
		{
			_currentParent = mapSetId;

			if (_downloadableMaps != null)
			{
				List<MapSet> childList = _findChildren(mapSetId);
				
				// _matchedSet reads _currentParent, which is why that field is assigned before
				// this search.
				MapSet md = _downloadableMaps.Find(_matchedSet);
				if (md != null)
					_onMapSetRefresh(md);

				_onMapListReady(childList);
			}
		}
		
		private bool _matchedSet(MapSet md)
		{
			return md.ID == _currentParent;
		}

		/// <summary>
		/// Before a successful Fill this returns an empty list, so FindChildren still raises
		/// MapListReady with no items.
		/// </summary>
		private List<MapSet> _findChildren(long parentId)
		{
			if (_downloadableMaps != null)
			{
				List<MapSet> children = _downloadableMaps.FindAll(delegate(MapSet md)
				{
					return md.ParentID == parentId;
				});

				return children;
			}

			return new List<MapSet>();
		}

		private void _onMapListReady(List<MapSet> resultSet)
		{
			if (MapListReady != null)
				MapListReady(new Collection<MapSet>(resultSet));
		}

		private void _onMapSetRefresh(MapSet md)
		{
			if (MapSetRefresh != null)
				MapSetRefresh(this, new MapDataSelectedEventArgs(md));
		}
	}
}
