/*
 * Accepts a name and implements IDisposable, but neither the constructor nor Dispose does
 * anything.
 */
using System;

namespace ELTADOR.Utilities
{
    public class DisposableTimer : IDisposable
    {
        public DisposableTimer(string name)
        {          
        }
        #region Dispose Methods

        public void Dispose()
        {

        }
        #endregion
    }
}
