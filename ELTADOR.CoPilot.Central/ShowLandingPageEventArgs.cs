/*
 * Event data naming the landing page to show; the constructor sets PageType, and handlers may read
 * or replace it.
 */
using System;

namespace ELTADOR.CoPilot.Central
{
    public class ShowLandingPageEventArgs : EventArgs
    {
        private LandingPageType _pageType;

        public LandingPageType PageType
        {
            get { return _pageType; }
            set { _pageType = value; }
        }

        public ShowLandingPageEventArgs(LandingPageType e)
        {
            _pageType = e;
        }
    }
}
