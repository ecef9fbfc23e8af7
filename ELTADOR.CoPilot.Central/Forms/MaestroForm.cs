/*
 * Shows an embedded browser that posts a 3-D Secure style verification request (PaReq, TermUrl,
 * MD) and reports when the browser reaches the return page. The caller sets CentinelObject before
 * showing the form. On load, its ACS URL, payload and order id fill a self-submitting HTML form
 * whose TermUrl is the return page. Reaching that page marks success and closes the form. Any
 * close raises VerificationComplete with the success flag and the same CentinelObject, so a close
 * by the user reports failure.
 */
using System;
using System.Net;
using System.Windows.Forms;
using ELTADOR.CoPilot.Central;
using ELTADOR.CoPilot.Central.Business;

namespace ELTADOR.CoPilot.Central.Forms
{
    public partial class MaestroForm : Form
    {
        private event EventHandler<CentinelVerificationCompleteEventArgs> _verificationComplete;

        /// <summary>
        /// Placeholders: {0} is the form action, {1} is PaReq, {2} is TermUrl and {3} is MD. The
        /// script submits the form as soon as the page is written.
        /// </summary>
        private const string POST_TEMPLATE = "<HTML><body><FORM name=\"frmLaunch\" method=\"Post\" action=\"{0}\">" +
            "<input type=hidden name=\"PaReq\" value=\"{1}\">" +
            "<input type=hidden name=\"TermUrl\" value=\"{2}\">" +
            "<input type=hidden name=\"MD\" value=\"{3}\">" +
            "<SCRIPT Language=\"Javascript\">document.frmLaunch.submit();</Script>" +
            "</FORM></center></BODY></HTML>";

        /// <summary>
        /// Overwritten in the constructor, and compared in browser_Navigated to detect the return.
        /// </summary>
        private string NAVIGATE_TO_URL = "http://storews.vendor.example/CentinelPostForm.aspx";

        private bool _verifySuccess;
        private CentinelReturn _centinelValues;

        public CentinelReturn CentinelObject
        {
            get 
            { 
                return _centinelValues; 
            }
            set 
            { 
                _centinelValues = value; 
            }
        }

        public MaestroForm()
        {
            InitializeComponent();
            string url = Common.StoreService.Url;
            // Drops the last path segment, so a service URL ending in .../svc/Store.asmx becomes
            // .../svc and the post page is appended to it. A URL with no '/' makes LastIndexOf
            // return -1, and Substring then throws.
            string baseUrl = url.Substring(0, url.LastIndexOf('/'));
            NAVIGATE_TO_URL = string.Format("{0}/CentinelPostForm.aspx", baseUrl);
        }

        private void MaestroForm_Load(object sender, EventArgs e)
        {
            // Loading about:blank gives the browser a Document to write into; if it is still null,
            // the page is handed to DocumentText, which writes it once loading completes.
            browser.Navigate("about:blank");
            HtmlDocument doc = browser.Document;

            // Each value is HTML-encoded, so quotes or angle brackets in it cannot break out of
            // its attribute.
            string postString = string.Format(POST_TEMPLATE,
                WebUtility.HtmlEncode(Convert.ToString(_centinelValues.ACSURL)),
                WebUtility.HtmlEncode(Convert.ToString(_centinelValues.Payload)),
                WebUtility.HtmlEncode(NAVIGATE_TO_URL),
                WebUtility.HtmlEncode(Convert.ToString(_centinelValues.OrderId)));

            if (doc != null)
            {
                doc.Write(postString);
            }
            else
            {
                browser.DocumentText = postString;
            }
        }

        private void browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // Exact, case-sensitive match on the full absolute URI, so the return page with a
            // query string or different casing does not count as success.
            if (e.Url.AbsoluteUri == NAVIGATE_TO_URL)
            {
                _verifySuccess = true;
                Close();
            }
        }

        /// <summary>
        /// Runs on every close, including the user closing the window, in which case _verifySuccess
        /// is still false.
        /// </summary>
        private void MaestroForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_verificationComplete != null)
            {
                _verificationComplete(this, new CentinelVerificationCompleteEventArgs(_verifySuccess, _centinelValues));
            }
        }

        public event EventHandler<CentinelVerificationCompleteEventArgs> VerificationComplete
        {
            add
            {
                _verificationComplete += value;
            }
            remove
            {
                _verificationComplete -= value;
            }
        }
    }
}
