/*
 * Fetches downloadable product details from the store service and turns them into a
 * StoreDownloadCollection. It does this either for an order identified by its salt or for the
 * landmarks compatible with a list of map sets. Both public methods return null when offline, and
 * both use _loadDownloadCollection to convert the reply into StoreDownload entries.
 */
using ELTADOR.Business;
using ProductType = ELTADOR.Business.ProductType;
using ELTADOR.CoPilot.Central.Business.ELTADORStore;
using ELTADOR.Net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections.ObjectModel;
using ELTADOR.Utilities;


namespace ELTADOR.CoPilot.Central.Business
{
	public static class DownloadableContent
	{

		public static StoreDownloadCollection GetDownloadCollection(string orderSalt)
		{
			Trace.WriteLine(String.Format("{0}: DownloadableContent::GetDownloadCollection", DateTime.Now.ToString()));
			StoreDownloadCollection downloadCollection = null;
			// When offline, no request is made and null is returned, so callers must check for
			// null.
			if (InternetConnection.Instance.ConnectedToInternet())
			{
				ProductDownloadDetails[] content = Common.StoreService.GetDownloadableContent(orderSalt);
				downloadCollection = _loadDownloadCollection(content);
			}
			return downloadCollection;
		}


		public static StoreDownloadCollection GetDownloadCollection(ReadOnlyCollection<CoPilotMapSet> list)
		{
			Trace.WriteLine(String.Format("{0}: DownloadableContent::GetDownloadCollection", DateTime.Now.ToString()));
			StoreDownloadCollection downloadCollection = null;
			if (InternetConnection.Instance.ConnectedToInternet())
			{
				// Only the map set names are sent to the store service.
				List<string> names = new List<string>(list.Count);
				foreach (CoPilotMapSet cpms in list)
				{
					names.Add(cpms.Name);
				}
				ProductDownloadDetails[] r = Common.StoreService.GetCompatibleLandmarks(names.ToArray());
				downloadCollection = _loadDownloadCollection(r);
			}
			return downloadCollection;
		}


		private static StoreDownloadCollection _loadDownloadCollection(ProductDownloadDetails[] content)
		{
			StoreDownloadCollection download = null;
			// A null reply from the service gives null, while an empty array gives an empty
			// collection.
			if (content != null)
			{
				download = new StoreDownloadCollection();
				foreach (ProductDownloadDetails details in content)
				{
					// Enum.ToObject does not check that the id is defined. An unknown
					// ProductTypeID becomes an unnamed ProductType value instead of throwing.
					ProductType type = (ProductType) Enum.ToObject(typeof(ProductType), details.ProductTypeID);
					StoreDownload d = new StoreDownload(details.ProductID, details.ProductName, details.ProductDownloadURL, type, details.ExtractDirectory);
					// Both sizes are kept as decimal strings of the numeric values from the reply.
					d.CompressedFileSize = details.CompressedSize.ToString();
					d.FileSize = details.TotalSize.ToString();
					download.Add(d);
				}
			}
			return download;
		}
	}
}
