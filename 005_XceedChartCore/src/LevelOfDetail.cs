namespace Xceed.Chart.Core
{
  /// <summary>
  /// How finely a curved shape (e.g. a sphere) is tessellated.
  /// </summary>
  public enum LevelOfDetail
  {
    /// <summary>Few faces.</summary>
    Low,
    /// <summary>More faces.</summary>
    Medium,
    /// <summary>Many faces.</summary>
    High,
    /// <summary>The most faces.</summary>
    Highest
  }
}
