#region Using Directives




using ELTADOR.CoPilot.Central.Business;




using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central.Controls;
using ELTADOR.CoPilot.Central;
using ELTADOR.CoPilot.Central.Properties;
#endregion

namespace ELTADOR.CoPilot.Central.Controls
{
  public partial class MarketingControl : UserControl
  {
    #region Events

    public event EventHandler<MarketingContentRequestEventArgs> RequestMarketingContent;

    #endregion

    #region Constructors

    public MarketingControl()
    {
      InitializeComponent();
    }
    #endregion

    #region Public Interface

    public void ShowContent(UserState state)
    {
      //if we are logged on show the account written welcome message
      if (state == UserState.LoggedOn)
      {
        lblTitle.Text = Builder.Instance.AccountCoordinator.WelcomeText;
        // BannerURL is checked for null before AbsoluteUri is read; a missing or empty URL falls
        // back to the generic banner.
        if (Builder.Instance.AccountCoordinator.BannerURL == null || string.IsNullOrEmpty(Builder.Instance.AccountCoordinator.BannerURL.AbsoluteUri))
        {
          // Keep ImageLocation cleared before assigning Image so an earlier banner URL is not left
          // set over the generic banner.
          pbxMarketing.ImageLocation = string.Empty;
          pbxMarketing.Image = Resources.generic_bnr;
        }
        else
        {
          pbxMarketing.ImageLocation = Builder.Instance.AccountCoordinator.BannerURL.AbsoluteUri;
        }
      }
      else//default to the signed off 'More Feature' text
      {
        lblTitle.Text = GlobalResources.MarketingControl_MoreAvailable;
        pbxMarketing.ImageLocation = string.Empty;
        pbxMarketing.Image = Resources.generic_bnr;
      }
    }

    internal void ProcessMarketingContent(object sender, MarketingContentRequestResultEventArgs e)
    {
      // Clearing first makes each result replace the listed items instead of appending to them; an
      // empty list leaves the panel empty.
      pnlContent.Clear();
      Collection<ELTADOR.Business.MarketingContent> list = e.List;
      MarketingContentControl item;
      foreach (ELTADOR.Business.MarketingContent content in list)
      {
        //add each piece of marketing content to the scrollable panel
        item = new MarketingContentControl(content);
        pnlContent.Add(item);
      }
    }

    public void ConsumerUserStateChange(UserState state)
    {
      //marketing content requests occur once the user has logged on because this request depends on the accountId and type. After sign out
      //the content panel is cleared.
      if (state == UserState.LoggedOn)
      {
        OnRequestMarketingContent(new MarketingContentRequestEventArgs(Builder.Instance.AccountCoordinator.AccountType, Builder.Instance.AccountCoordinator.AccountId));
      }
      else if (state == UserState.LoggedOff)
      {
        // States other than LoggedOn and LoggedOff leave the panel unchanged.
        pnlContent.Clear();
      }
    }

    internal void ConsumeInternetPermissionChanged(object sender, InternetPermissionChangedEventArgs e)
    {
      UserState state = Builder.Instance.AccountCoordinator.LoggedOn ? UserState.LoggedOn : UserState.LoggedOff;
      // The request is raised whenever internet is available, while the title and banner are
      // refreshed either way.
      if (CoPilot.Central.Business.InternetConnection.Instance.ConnectedToInternet())
      {
        OnRequestMarketingContent(new MarketingContentRequestEventArgs(Builder.Instance.AccountCoordinator.AccountType, Builder.Instance.AccountCoordinator.AccountId));
      }
      ShowContent(state);
    }
    #endregion

    /// <summary>
    /// Published event for anyone who wants to use the content delivered from the consumer
    /// </summary>
    protected virtual void OnRequestMarketingContent(MarketingContentRequestEventArgs e)
    {
      // Copying to a local keeps the null check and the call on the same delegate if a handler
      // unsubscribes in between.
      EventHandler<MarketingContentRequestEventArgs> handler = RequestMarketingContent;
      if (handler != null)
      {
        handler(this, e);
      }
    }
  }
}
