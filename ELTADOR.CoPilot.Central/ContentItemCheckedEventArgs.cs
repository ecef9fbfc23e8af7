using System;
using ELTADOR.CoPilot.Central.Business.Content;

namespace ELTADOR.CoPilot.Central
{
    /// <summary>
    /// Carries the content item whose check box changed; subscribers read Checked from the row.
    /// </summary>
    public class ContentItemCheckedEventArgs : EventArgs
    {
        private ContentData _item;

        public ContentItemCheckedEventArgs(ContentData item)
        {
            _item = item;
        }

        public ContentData Item
        {
            get { return _item; }
        }
    }
}
