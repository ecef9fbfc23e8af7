/*
 * Carries a read-only list of ContentData items and a TaskState to event handlers that report
 * content transfers.
 */
using System;
using System.Collections.ObjectModel;
using ELTADOR.CoPilot.Central.Business.Content;
using ELTADOR.Utilities;

namespace ELTADOR.CoPilot.Central.Business
{
    public class TransferCollectionEventArgs : EventArgs
    {
        private ReadOnlyCollection<ContentData> _list;
        private TaskState _state;

        /// <summary>
        /// Without an explicit state, the transfer is reported as TaskState.Complete.
        /// </summary>
        public TransferCollectionEventArgs(
            ReadOnlyCollection<ContentData> list)
            : this(list, TaskState.Complete) { }

        public TransferCollectionEventArgs(
            ReadOnlyCollection<ContentData> list,
            TaskState state)
        {
            _list = list;
            _state = state;
        }

        public TaskState State
        {
            get { return _state; }
        }

        public ReadOnlyCollection<ContentData> ContentCollection
        {
            get { return _list; }
        }
    }
}
