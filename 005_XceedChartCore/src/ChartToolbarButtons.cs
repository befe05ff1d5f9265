namespace Xceed.Chart.Core
{
  /// <summary>
  /// The buttons of the chart toolbar; the value is the button's image index (Separator, which has no image, comes last).
  /// </summary>
  public enum ChartToolbarButtons
  {
    /// <summary>The "load" button.</summary>
    Load,
    /// <summary>The "save" button.</summary>
    Save,
    /// <summary>The "image export" button.</summary>
    ImageExport,
    /// <summary>The "print" button.</summary>
    Print,
    /// <summary>The "active chart" button.</summary>
    ActiveChart,
    /// <summary>The "wizard" button.</summary>
    Wizard,
    /// <summary>The "chart editor" button.</summary>
    ChartEditor,
    /// <summary>The "rotate left" button.</summary>
    RotateLeft,
    /// <summary>The "rotate right" button.</summary>
    RotateRight,
    /// <summary>The "elevation up" button.</summary>
    ElevationUp,
    /// <summary>The "elevation down" button.</summary>
    ElevationDown,
    /// <summary>The "zoom in" button.</summary>
    ZoomIn,
    /// <summary>The "zoom out" button.</summary>
    ZoomOut,
    /// <summary>The "viewer rotation left" button.</summary>
    ViewerRotationLeft,
    /// <summary>The "viewer rotation right" button.</summary>
    ViewerRotationRight,
    /// <summary>The "offset xleft" button.</summary>
    OffsetXLeft,
    /// <summary>The "offset xright" button.</summary>
    OffsetXRight,
    /// <summary>The "offset yup" button.</summary>
    OffsetYUp,
    /// <summary>The "offset ydown" button.</summary>
    OffsetYDown,
    /// <summary>The "increase chart width" button.</summary>
    IncreaseChartWidth,
    /// <summary>The "increase chart height" button.</summary>
    IncreaseChartHeight,
    /// <summary>The "increase chart depth" button.</summary>
    IncreaseChartDepth,
    /// <summary>The "decrease chart width" button.</summary>
    DecreaseChartWidth,
    /// <summary>The "decrease chart height" button.</summary>
    DecreaseChartHeight,
    /// <summary>The "decrease chart depth" button.</summary>
    DecreaseChartDepth,
    /// <summary>The "orthogonal" button.</summary>
    Orthogonal,
    /// <summary>The "perspective" button.</summary>
    Perspective,
    /// <summary>The "view 2 d" button.</summary>
    View2D,
    /// <summary>The "predefined projection" button.</summary>
    PredefinedProjection,
    /// <summary>The "mouse disabled" button.</summary>
    MouseDisabled,
    /// <summary>The "mouse trackball" button.</summary>
    MouseTrackball,
    /// <summary>The "mouse zoom" button.</summary>
    MouseZoom,
    /// <summary>The "mouse offset" button.</summary>
    MouseOffset,
    /// <summary>The "predefined light scheme" button.</summary>
    PredefinedLightScheme,
    /// <summary>The "image border" button.</summary>
    ImageBorder,
    /// <summary>The "background fill effect" button.</summary>
    BackgroundFillEffect,
    /// <summary>The "render device" button.</summary>
    RenderDevice,
    /// <summary>A separator between buttons.</summary>
    Separator
  }
}
