using System;
using ELTADOR.Business;

namespace ELTADOR.CoPilot.Central
{
    /// <summary>
    /// Raised when the check box of an update row changes. It is built with the row's product
    /// type and hands it on as the type name, which Common.ConvertTypeToCategory reads.
    /// </summary>
    public class CheckedEventArgs : EventArgs
    {
        private ProductType _type;

        public CheckedEventArgs(ProductType type)
        {
            _type = type;
        }

        /// <summary>
        /// The product type name of the row, for example "MapData".
        /// </summary>
        public string Tag
        {
            get { return _type.ToString(); }
        }
    }
}
