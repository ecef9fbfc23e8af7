/*
 * Carries store updates as event data, converting each element into an ApplicationUpdate so
 * handlers get an array of the same length and order.
 */
using System;

namespace ELTADOR.Updater
{
    /// <summary>
    /// This class provides a customized EventArgs class to hold the list of updates
    /// </summary>
    public class UpdatesListEventArgs : System.EventArgs
    {
        #region Private Class Variables

        private ApplicationUpdate[] _updateList;

        #endregion Private Class Variables

        #region Public Properties

        public ApplicationUpdate[] UpdateList
        {
            get { return _updateList; }
            set { _updateList = value; }
        }

        #endregion Public Properties

        /// <summary>
        /// A null list throws at list.Length, while an empty array yields an empty UpdateList.
        /// </summary>
        public UpdatesListEventArgs(ELTADORStore.Update[] list)
        {
            _updateList = new ApplicationUpdate[list.Length];

            for (int index = 0; index < list.Length; index++)
            {
                // Index i of the input maps to index i of _updateList.
                ApplicationUpdate update = new ApplicationUpdate(list[index]);
                _updateList[index]  = update;
            }
        }
    }

}
