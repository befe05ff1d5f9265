using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// An object that the device reports for a hit test: it describes itself given the ID it was
  /// drawn with.
  /// </summary>
  public interface IObjectEventSink
  {
    /// <summary>
    /// Fills objectDescription for the part drawn with nID.
    /// </summary>
    void GetObjectDescription( int nID, ref ObjectDescription objectDescription );
  }
}
