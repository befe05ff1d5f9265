namespace Xceed.Chart.Core
{
  /// <summary>
  /// Kinds of series; the value is the index in the add-series list.
  /// </summary>
  public enum SeriesType
  {
    /// <summary>Bar series.</summary>
    Bar,
    /// <summary>Line series.</summary>
    Line,
    /// <summary>Area series.</summary>
    Area,
    /// <summary>Pie series.</summary>
    Pie,
    /// <summary>Point series.</summary>
    Point,
    /// <summary>Bubble series.</summary>
    Bubble,
    /// <summary>Stock series.</summary>
    Stock,
    /// <summary>Floating bar series.</summary>
    FloatBar,
    /// <summary>Grid surface series.</summary>
    GridSurface,
    /// <summary>Mesh surface series.</summary>
    MeshSurface,
    /// <summary>Radar series.</summary>
    Radar,
    /// <summary>Polar series.</summary>
    Polar,
    /// <summary>Shape series.</summary>
    Shape,
    /// <summary>High-low series.</summary>
    HighLow
  }
}
