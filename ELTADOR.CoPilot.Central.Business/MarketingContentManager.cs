/*
 * Requests marketing content from the store service asynchronously and republishes it as
 * MarketingContent objects. A request starts only when a connection is reported. The completion
 * handler rebuilds one shared collection from the first table of the result and hands it to
 * MarketingContentRequestCompleted. Failed calls are traced and logged, and they raise no result
 * event.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using ELTADOR.Business;
using ELTADOR.CoPilot.Central.Business.ELTADORStore;


namespace ELTADOR.CoPilot.Central.Business
{
	public class MarketingContentManager
	{
		private Collection<MarketingContent> _list;

		public MarketingContentManager()
		{
			_list = new Collection<MarketingContent>();
			// The handler is attached once per instance and is never detached here, so it runs for
			// every GetMarketingContent completion that the shared service raises.
			Common.StoreService.GetMarketingContentCompleted += _marketingContentAsyncCompleted;
		}
		
		public void GetMarketingContent(object sender, MarketingContentRequestEventArgs e)
		{
			GetMarketingContent(e.Vendor, e.CustomerId);	
		}
		
		public void GetMarketingContent(string vender, long customerID)
		{
			if (InternetConnection.Instance.ConnectedToInternet())
			{
				Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0}: Make asynch call for Marketing Content.", DateTime.Now.ToString()));
				// The new Guid is passed as the call's user state; the completion handler does not
				// read it.
				Guid gu = Guid.NewGuid();
			    Common.StoreService.GetMarketingContentAsync(vender, customerID, gu);
			}
		}
		
        
        private void _marketingContentAsyncCompleted(object sender, GetMarketingContentCompletedEventArgs e)
		{
		    Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0}: Finish asynch call for Marketing Content.", DateTime.Now.ToString()));
			if (e.Error == null)
			{
				DataSet ds = e.Result;
				// The list is cleared before the null check, so an empty or table-less result
				// still publishes an empty collection.
				_list.Clear();
				if (ds != null && ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						MarketingContent mc = new MarketingContent();
						mc.ContentId = Convert.ToInt32(dr["content_id"].ToString(), CultureInfo.InvariantCulture);
						mc.ContentData = dr["content_data"].ToString();
						mc.ContentText = dr["content_text"].ToString();
						// The integer is cast straight to the enum, so a value with no named
						// member passes through unchanged.
						mc.ContentType = (MarketingContentType)Convert.ToInt32(dr["content_type"].ToString(), CultureInfo.InvariantCulture);
						mc.ImageUri = new Uri(dr["image_url"].ToString());
						// Dates are parsed with the current thread culture, unlike the integer
						// columns, which are converted with the invariant culture.
						mc.AddedOn = DateTime.Parse(dr["created_on"].ToString());
						mc.ModifiedOn = DateTime.Parse(dr["modified_on"].ToString());
						_list.Add(mc);
					}
				}
				Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0}: Fire Marketing Content result event.", DateTime.Now.ToString()));
				if (MarketingContentRequestCompleted != null)
				{
					// The same collection instance is passed every time, so a subscriber that
					// keeps it sees its contents replaced by the next completion.
					MarketingContentRequestCompleted(this, new MarketingContentRequestResultEventArgs(_list));
				}
			}
			else
			{
				Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0}: Marketing Content async error {1}.", DateTime.Now.ToString(), e.Error.Message));
				Common.LogErrorMessage(e.Error);
			}
		}

		/// <summary>
		/// This is a public delegate field, not an event, so outside code can also assign or invoke
		/// it.
		/// </summary>
		public EventHandler<MarketingContentRequestResultEventArgs> MarketingContentRequestCompleted;
	}
}
