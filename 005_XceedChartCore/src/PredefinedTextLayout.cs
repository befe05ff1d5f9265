namespace Xceed.Chart.Core
{
  /// <summary>
  /// Predefined layouts of axis texts; the value is the wizard's list index.
  /// </summary>
  public enum PredefinedTextLayout
  {
    /// <summary>Horizontal texts.</summary>
    Horizontal,
    /// <summary>Vertical texts.</summary>
    Vertical,
    /// <summary>Texts tilted upwards.</summary>
    TiltedAscending,
    /// <summary>Texts tilted downwards.</summary>
    TiltedDescending,
    /// <summary>Texts staggered on two levels.</summary>
    Staggered2,
    /// <summary>Texts staggered on three levels.</summary>
    Staggered3
  }
}
