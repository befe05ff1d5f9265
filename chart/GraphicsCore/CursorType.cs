using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Mouse cursor shown over a chart element; maps one to one to System.Windows.Forms.Cursors.
  /// </summary>
  public enum CursorType
  {
    Default,
    AppStarting,
    Arrow,
    Cross,
    Hand,
    Help,
    HSplit,
    IBeam,
    No,
    NoMove2D,
    NoMoveHoriz,
    NoMoveVert,
    PanEast,
    PanNE,
    PanNorth,
    PanNW,
    PanSE,
    PanSouth,
    PanSW,
    PanWest,
    SizeAll,
    SizeNESW,
    SizeNS,
    SizeNWSE,
    SizeWE,
    UpArrow,
    VSplit,
    WaitCursor
  }
}
