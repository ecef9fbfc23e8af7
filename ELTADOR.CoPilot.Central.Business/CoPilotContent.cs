using System;
using System.Xml.XPath;
using System.Windows.Forms;

using ELTADOR.Business;
using ELTADOR.CoPilot.Central.Business.ELTADORStore;

namespace ELTADOR.CoPilot.Central.Business
{
    /// <summary>
    /// Content status
    /// </summary>
    public struct CoPilotContent
    {
        /// <summary>
        /// Type content
        /// </summary>
        public string Type;
        /// <summary>
        /// Name content
        /// </summary>
        public string Name;
        /// <summary>
        /// Version content
        /// </summary>
        public string Version;
    }
}
