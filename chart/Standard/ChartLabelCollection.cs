using System;

using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// The labels (headers and footers) of a chart control.
  /// </summary>
  [Serializable]
  public class ChartLabelCollection : TypedArrayList
  {
    #region Fields

    [NonSerialized]
    internal ChartControlBase m_ChartControl;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates an empty collection.
    /// </summary>
    public ChartLabelCollection() : base( typeof( ChartLabel ) )
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Adds a label centred at the top of the control.
    /// </summary>
    public ChartLabel AddHeader( string sText )
    {
      return AddLabel( sText, 4, VertAlign.Top );
    }

    /// <summary>
    /// Adds a label centred at the bottom of the control.
    /// </summary>
    public ChartLabel AddFooter( string sText )
    {
      return AddLabel( sText, 96, VertAlign.Bottom );
    }

    private ChartLabel AddLabel( string sText, int nVerticalMargin, VertAlign vertAlign )
    {
      ChartLabel label = new ChartLabel();

      label.m_sText = sText;
      label.m_nVerticalMargin = nVerticalMargin;
      label.m_TextProps.m_VertAlign = vertAlign;
      label.m_TextProps.m_Backplane.m_bVisible = true;

      Add( label );

      return label;
    }

    /// <summary>
    /// Recreates the objects that are not saved with the labels.
    /// </summary>
    public void CreateNonSerializedObjects()
    {
      foreach( ChartLabel label in this )
      {
        label.m_TextProps.m_StringFormat = null;
      }
    }

    /// <summary>
    /// Stores the control that owns the labels.
    /// </summary>
    public void UpdateBackpointers( ChartControlBase chartControl )
    {
      m_ChartControl = chartControl;
    }

    /// <summary>
    /// Draws the labels through the 3D device, anchored as Render2D anchors them.
    /// </summary>
    public void Render( SceneGL scene )
    {
      System.Drawing.Size size = scene.CameraSurfaceDimensions;

      foreach( ChartLabel label in this )
      {
        Vector position = new Vector( size.Width * label.m_nHorizontalMargin / 100f, size.Height * label.m_nVerticalMargin / 100f, 0 );

        label.m_TextProps.Render( scene, null, position, label.m_sText );
      }
    }

    /// <summary>
    /// Draws the labels through the GDI+ device.
    /// </summary>
    /// <remarks>
    /// Each label is anchored at its margins, in percent of the surface's width and height.
    /// </remarks>
    public void Render2D( SceneGDI scene )
    {
      System.Drawing.Size size = scene.CameraSurfaceDimensions;

      foreach( ChartLabel label in this )
      {
        System.Drawing.PointF position = new System.Drawing.PointF( size.Width * label.m_nHorizontalMargin / 100f,
          size.Height * label.m_nVerticalMargin / 100f );

        label.m_TextProps.Render2D( scene, position, label.m_sText );
      }
    }

    #endregion
  }
}
