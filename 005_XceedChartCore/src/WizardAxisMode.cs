namespace Xceed.Chart.Core
{
  /// <summary>
  /// Which axes the chart wizard shows.
  /// </summary>
  public enum WizardAxisMode
  {
    /// <summary>No axes.</summary>
    NoAxes,
    /// <summary>The axes of a cartesian chart.</summary>
    CubeAxes,
    /// <summary>The polar axis.</summary>
    PolarAxes,
    /// <summary>The radar axis.</summary>
    RadarAxes
  }
}
