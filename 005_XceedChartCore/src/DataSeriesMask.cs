using System;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Flags naming the data series of a series. Appearance, Interactivity and All are group flags
  /// of their own; IncludedIn and CreateInstance are options of the data series queries.
  /// </summary>
  [Flags]
  public enum DataSeriesMask
  {
    /// <summary>No data series.</summary>
    None = 0,
    /// <summary>The values.</summary>
    Values = 0x1,
    /// <summary>The labels.</summary>
    Labels = 0x2,
    /// <summary>The X values.</summary>
    XValues = 0x4,
    /// <summary>The Z values.</summary>
    ZValues = 0x8,
    /// <summary>The bubble sizes.</summary>
    BubbleSizes = 0x10,
    /// <summary>The end values of floating bars.</summary>
    EndValues = 0x20,
    /// <summary>The high values.</summary>
    HighValues = 0x40,
    /// <summary>The low values.</summary>
    LowValues = 0x80,
    /// <summary>The close values.</summary>
    CloseValues = 0x100,
    /// <summary>The pie detachments.</summary>
    PieDetachments = 0x200,
    /// <summary>The X sizes.</summary>
    XSizes = 0x400,
    /// <summary>The Y sizes.</summary>
    YSizes = 0x800,
    /// <summary>The Z sizes.</summary>
    ZSizes = 0x1000,
    /// <summary>The fill effects.</summary>
    FillEffects = 0x2000,
    /// <summary>The line properties.</summary>
    LineProperties = 0x4000,
    /// <summary>Same as LineProperties.</summary>
    Lines = LineProperties,
    /// <summary>The cursors.</summary>
    Cursors = 0x8000,
    /// <summary>The tooltips.</summary>
    Tooltips = 0x10000,
    /// <summary>The URLs.</summary>
    URLs = 0x20000,
    /// <summary>The open-in-new-window flags.</summary>
    OpenInNewWindow = 0x40000,
    /// <summary>The custom map area attributes.</summary>
    CustomMapAreaAttributes = 0x80000,
    /// <summary>The appearance group (fill effects and line properties).</summary>
    Appearance = 0x100000,
    /// <summary>The interactivity group (cursors, tooltips, URLs, open-in-new-window flags).</summary>
    Interactivity = 0x200000,
    /// <summary>Every data series.</summary>
    All = 0x400000,
    /// <summary>Query option: only data series the series includes.</summary>
    IncludedIn = 0x800000,
    /// <summary>Query option: create missing data series.</summary>
    CreateInstance = 0x1000000,
    /// <summary>The data series holding the series' data, with the appearance and interactivity groups (the grid excludes those it hides).</summary>
    BasicSeries = Values | Labels | XValues | ZValues | BubbleSizes | EndValues | HighValues
      | LowValues | CloseValues | PieDetachments | XSizes | YSizes | ZSizes | Appearance | Interactivity
  }
}
