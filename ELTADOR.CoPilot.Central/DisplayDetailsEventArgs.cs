using System;

namespace ELTADOR.CoPilot.Central
{
  /// <summary>
  /// Provides the required arguments for the Product Updates
  /// </summary>
  public class DisplayDetailsEventArgs : EventArgs
  {
    /// <summary>
    /// Product update the details view shows; kept exactly as the raiser passed it.
    /// </summary>
    public ProductUpdates ProdUp;
    public DisplayDetailsEventArgs(ProductUpdates obj)
    {
      this.ProdUp = obj;
    }
  }
}
