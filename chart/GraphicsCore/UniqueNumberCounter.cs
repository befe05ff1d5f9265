using System;
using System.Threading;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Hands out process-wide unique numbers, used to identify event sinks.
  /// </summary>
  public sealed class UniqueNumberCounter
  {
    private static int m_nLastNumber;

    private UniqueNumberCounter()
    {
    }

    /// <summary>
    /// Returns the next unique number (1, 2, 3, ...). Thread safe.
    /// </summary>
    public static int GetNextUniqueNumber()
    {
      return Interlocked.Increment( ref m_nLastNumber );
    }
  }
}
