namespace Xceed.Chart.Core
{
  /// <summary>
  /// Ids of the standard axes; the value is the axis id and its index in the axis collection.
  /// </summary>
  public enum StandardAxis
  {
    /// <summary>The primary vertical axis.</summary>
    MainVertical,
    /// <summary>The secondary vertical axis.</summary>
    SecondaryVertical,
    /// <summary>The primary horizontal axis.</summary>
    MainHorizontal,
    /// <summary>The secondary horizontal axis.</summary>
    SecondaryHorizontal,
    /// <summary>The depth axis.</summary>
    MainDepth,
    /// <summary>The radar axis.</summary>
    MainRadar,
    /// <summary>The polar axis.</summary>
    MainPolar,
    /// <summary>Same as MainVertical.</summary>
    PrimaryY = MainVertical,
    /// <summary>Same as SecondaryVertical.</summary>
    SecondaryY = SecondaryVertical,
    /// <summary>Same as MainHorizontal.</summary>
    PrimaryX = MainHorizontal,
    /// <summary>Same as SecondaryHorizontal.</summary>
    SecondaryX = SecondaryHorizontal,
    /// <summary>Same as MainDepth.</summary>
    Depth = MainDepth,
    /// <summary>Same as MainRadar.</summary>
    Radar = MainRadar,
    /// <summary>Same as MainRadar.</summary>
    RadarAxis = MainRadar,
    /// <summary>Same as MainPolar.</summary>
    PolarAxis = MainPolar
  }
}
