/*
 * Maps axis values to distances from the centre of an ellipse sized to half the chart's width and
 * height, and draws the polar chart's circular grid lines, constant lines and angle labels in both
 * the 3D (SceneGL) and 2D (SceneGDI) paths. The radii are set by CalculateCenterAndDimensions and
 * must be set before any angle-to-length conversion. GetRadianLength gives the ellipse radius at
 * an angle. GetValueVector rescales the shared axis ruler to that radius and turns a value plus an
 * angle into an x/y point. Grid and constant lines are ellipses whose semi-axes come from
 * GetValueVector at 0° and 90°.
 */
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using System;
using System.Collections;
using System.ComponentModel;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Represents a polar axis in the current Chart
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
  public class PolarAxis : VerticalAxis
  {
    /// <summary>
    /// Angle increment between consecutive angle labels, in degrees.
    /// </summary>
    internal float                 m_fAngleStep            ;
    /// <summary>
    /// Degrees added to every plotted angle, for labels and for data points alike; the label text
    /// still shows the unrotated angle.
    /// </summary>
    internal float                 m_fBeginAngle           ;
    internal float                 m_fLabelsDetachment     ;
    /// <summary>
    /// Horizontal and vertical ellipse radii, set by CalculateCenterAndDimensions.
    /// </summary>
    internal float                 m_fXRadius              ;
    internal float                 m_fYRadius              ;
    internal Xceed.Chart.Standard.ChartText       m_LabelsText            ;
    internal ValueFormatting    m_LabelsValueFormat     ;
    internal string             m_sLabelsFormat         ;

    /// <summary>
    /// Assigning ScaleMode through its setter, rather than the field, also builds m_Scale for the
    /// numeric mode.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PolarAxis()
    {
      ScaleMode = AxisScaleMode.Numeric;

      m_LabelsValueFormat = new ValueFormatting();
      m_sLabelsFormat = "<degree>";
      m_fLabelsDetachment = 5;
      m_LabelsText = new Xceed.Chart.Standard.ChartText();
      m_fBeginAngle = 0;
      m_fAngleStep = 15;
    }
    #region Public Properties
    /// <summary>
    /// Extra distance added beyond the ellipse edge when placing angle labels.
    /// </summary>
    [Category( "Polar Axis Specific" )]
    [Description( "Controls the detachment of the angle texts from the polar" )]
    [DefaultValue( 5.0f )]
    public float AngleLabelsDetachment
    {
      get
      {
        return m_fLabelsDetachment;
      }
      set
      {
        m_fLabelsDetachment = value;
      }
    }
    /// <summary>
    /// Template in which "&lt;degree&gt;" and "&lt;radian&gt;" are replaced by the formatted angle.
    /// </summary>
    [Category( "Polar Axis Specific" )]
    [Description( "Controls the format of the angle texts" )]
    [DefaultValue( "<degree>" )]
    public string AngleLabelsFormat
    {
      get
      {
        return m_sLabelsFormat;
      }
      set
      {
        m_sLabelsFormat = value;
      }
    }
		[Category( "Polar Axis Specific" )]
		[Description( "Gives you access to the ChartText object controlling the appearance of the angle texts" )]
    public Xceed.Chart.Standard.ChartText AngleLabelsText
    {
      get
      {
        return m_LabelsText;
      }
      set
      {
        m_LabelsText = value;
      }
    }
		[Category( "Polar Axis Specific" )]
		[Description( "Gives you access to the ValueFormatting object controlling the formatting of the angle values" )]
    public ValueFormatting AngleLabelsValueFormatting
    {
      get
      {
        return m_LabelsValueFormat;
      }
      set
      {
        m_LabelsValueFormat = value;
      }
    }
    [Category( "Polar Axis Specific" )]
    [Description( "Controls the polar radian lines angle step" )]
    [DefaultValue( 15.0f )]
    public float AngleStep
    {
      get
      {
        return m_fAngleStep;
      }
      set
      {
        m_fAngleStep = value;
      }
    }
    [Category( "Polar Axis Specific" )]
    [Description( "Controls the beginning angle of the polar" )]
    [DefaultValue( 0.0f )]
    public float BeginAngle
    {
      get
      {
        return m_fBeginAngle;
      }
      set
      {
        m_fBeginAngle = value;
      }
    }
    /// <summary>
    /// Any mode except Dimensional is accepted, and each assignment rebuilds m_Scale to match the
    /// new mode.
    /// </summary>
    [Category( "Scaling" )]
    [Description( "Controls the axis scale mode" )]
    public override AxisScaleMode ScaleMode
    {
      get
      {
        return m_AxisScaleMode;
      }
      set
      {
        if( value == AxisScaleMode.Dimensional )
          throw new ArgumentException( "The polar axis cannot operate in dimension scale mode" );

        m_AxisScaleMode = value;
        m_Scale = GetScaleFromMode();
      }
    }
    #endregion

    internal override void CalculateCenterAndDimensions()
    {
      m_fXRadius = m_Chart.Width / 2f;
      m_fYRadius = m_Chart.Height / 2f;

      // The centre sits halfway up the vertical radius, and the dimensions use the vertical radius
      // as height.
      m_CenterVector.SetXYZ( 0, m_fYRadius / 2, 0);
      m_DimensionsVector.SetXYZ( m_fWidth, m_fYRadius, m_fWidth);
    }
 
    /// <summary>
    /// The axis ends at the top of the ellipse, one vertical radius above the origin.
    /// </summary>
    internal override Vector GetEndVector()
    {
      return ( new  Vector (0, m_fYRadius, 0 ));
    }

    /// <summary>
    /// Places a point at the ellipse edge for the given angle, pushed outward by fRadiusExtra along
    /// the same ray.
    /// </summary>
    internal Vector GetRadianEndVector( double dAngle, float fRadiusExtra )
    {
      double dRad = dAngle * Math.PI / 180.0;

      float fLength = GetRadianLength( dAngle ) + fRadiusExtra;

      return new Vector ( (float)(fLength * Math.Cos( dRad )),
                          (float)(fLength * Math.Sin( dRad )),
                                  0);
    }

    /// <summary>
    /// Returns the distance from the centre to the ellipse edge at dAngle degrees.
    /// </summary>
    internal float GetRadianLength( double dAngle)
    {
      double dRad = dAngle * Math.PI / 180.0;
      // With radii 100 and 50, 0° gives 100 and 90° gives 50; at 45°, (0.7071/100)² + (0.7071/50)²
      // = 0.00025, so the length is about 63.2.
      return ( (float)Math.Sqrt( 1 / ( Math.Pow( Math.Cos( dRad ) / m_fXRadius, 2) + Math.Pow( Math.Sin( dRad ) / m_fYRadius, 2))));
    }

    /// <summary>
    /// Maps a value onto the vertical radius by resetting the shared ruler; any earlier per-angle
    /// range set by GetValueVector is overwritten.
    /// </summary>
    internal override float GetValueCoordinate( double dValue)
    {
      m_AxisRuler.m_fBegin = 0;
      m_AxisRuler.m_fEnd   = m_fYRadius;

      m_AxisRuler.CalculateTransformation();
      return m_AxisRuler.GetValueCoordinate( dValue);
    }
    /// <summary>
    /// Converts a value and an angle in degrees into a point; the value sets how far along that
    /// angle's ellipse radius the point lies.
    /// </summary>
    internal Vector GetValueVector( double dValue,  double dAngle)
    {
      Vector result = new Vector();

      {
        double dRad = dAngle * Math.PI / 180.0;
        float  fLength = GetRadianLength( dAngle );

        // The ruler range is rebuilt for every call because the radius differs per angle, so the
        // transformation must be recalculated before mapping.
        m_AxisRuler.m_fBegin = 0;
        m_AxisRuler.m_fEnd   = fLength;

        m_AxisRuler.CalculateTransformation();

        float  fRadialLength = (float)m_AxisRuler.GetValueCoordinate( dValue);

        result.x = (float)( fRadialLength * Math.Cos( dRad ) );
        result.y = (float)( fRadialLength * Math.Sin( dRad ) );
        result.z = 0;
      }
      return result;
    }
    /// <summary>
    /// Returns true unconditionally.
    /// </summary>
    internal override bool IsSpecialAxis()
    {
      return true;
    }
    /// <summary>
    /// Each helper checks m_RenderPass itself: labels draw only in the third pass and grid lines
    /// only in the first.
    /// </summary>
    internal override void Render( SceneGL scene, RenderPass rp)
    {
      base.Render(scene, rp);

      RenderRadialTexts( scene);
      RenderGridLines  ( scene, true );
      RenderGridLines  ( scene, false);
    }
    internal override void Render2D( SceneGDI scene, RenderPass rp)
    {
      // Angle labels are drawn in the third pass; every other pass draws the major and minor grid
      // ellipses before the base axis rendering.
      if( rp == RenderPass.ThirdPass)
      {
        RenderRadialTexts2D( scene);
      }
      else
      {
        RenderGridLines2D   ( scene, true );
        RenderGridLines2D   ( scene, false);
      }

      base.Render2D( scene, rp );
    }
    /// <summary>
    /// Draws each in-scale constant line of Line style as an ellipse through the value's radius at
    /// every angle.
    /// </summary>
    internal override void RenderConstLines2D( SceneGDI scene)
    {
      scene.ActivateFillEffect( null);

      for( int iIndex = 0; iIndex < m_AxisConstlines.Count; iIndex++ )
      {
        AxisConstLine c = (AxisConstLine) m_AxisConstlines[ iIndex];

        if( c.Style != ConstLineStyle.Line )
          continue;

        if( !IsValueInScale( c.m_dValue ))
          continue;

        scene.ActivateLineProperties( c.m_LineProps, 0);

        // Because the ellipse is axis-aligned, the x of the 0° point and the y of the 90° point
        // are its two semi-axes.
        float  fXRadius = GetValueVector( c.m_dValue, 0 ).x;
        float  fYRadius = GetValueVector( c.m_dValue, 90 ).y;

        fXRadius = scene.ModelScaleXNR( fXRadius );
        fYRadius = scene.ModelScaleYNR( fYRadius );

        // The rectangle is centred on the origin, with corner (-x, y) and a negative height
        // reaching down to -y.
        scene.Ellipse.m_Rect.X      = - fXRadius;
        scene.Ellipse.m_Rect.Y      = fYRadius;
        scene.Ellipse.m_Rect.Width  = fXRadius * 2;
        scene.Ellipse.m_Rect.Height = - fYRadius * 2;

        scene.Ellipse.Render();
      }
    }

    /// <summary>
    /// 3D counterpart of RenderConstLines2D, drawing only the ellipse border centred on the origin
    /// with no depth.
    /// </summary>
    protected override void RenderConstLinesBorders( SceneGL scene)
    {
      GLEllipse ellipse = scene.Ellipse;
      ellipse.Dimensions.z = 0;
      ellipse.Center.SetXYZ( 0, 0, 0);


      for( int iIndex = 0; iIndex < m_AxisConstlines.Count; iIndex++ )
      {
        AxisConstLine c = (AxisConstLine) m_AxisConstlines[ iIndex];

        if( c.Style != ConstLineStyle.Line )
          continue;

        if( !IsValueInScale( c.m_dValue ))
          continue;

        scene.ActivateLineProperties( c.m_LineProps );

        ellipse.Dimensions.x  = 2 * GetValueVector( c.m_dValue, 0 ).x;
        ellipse.Dimensions.y  = 2 * GetValueVector( c.m_dValue, 90 ).y;

        ellipse.RenderBorder();
      }
    }

    /// <summary>
    /// Draws one ellipse border per displayed major or minor tick, using that tick's value as the
    /// radius.
    /// </summary>
    protected void RenderGridLines( SceneGL scene, bool bMajor )
    {
      // Grid lines are drawn only in the first pass; an empty tick list draws nothing.
      if( m_RenderPass != RenderPass.FirstPass )
        return;

      ArrayList TickList = bMajor ? m_arrDisplayedMajorTicks : m_arrDisplayedMinorTicks;

      if( TickList.Count == 0 )
        return;


      GLEllipse ellipse = scene.Ellipse;
      ellipse.Dimensions.z = 0;
      ellipse.Center.SetXYZ( 0, 0, 0);

      scene.ActivateLineProperties( bMajor ? m_MajorLineProps : m_MinorLineProps );

      for( int iIndex = 0; iIndex < TickList.Count; iIndex++ )
      { 
        double dValue = CommonFunctions.ToDouble( TickList[ iIndex ] );

        ellipse.Dimensions.x  = 2 * GetValueVector( dValue, 0 ).x;
        ellipse.Dimensions.y  = 2 * GetValueVector( dValue, 90 ).y;

        ellipse.RenderBorder();
      }
    }
    /// <summary>
    /// GDI version of RenderGridLines, with no pass or empty-list check; an empty list simply skips
    /// the loop.
    /// </summary>
    protected void RenderGridLines2D( SceneGDI scene, bool bMajor )
    {
      ArrayList TickList = bMajor ? m_arrDisplayedMajorTicks : m_arrDisplayedMinorTicks;

      scene.ActivateFillEffect( null );
      scene.ActivateLineProperties( bMajor ? m_MajorLineProps : m_MinorLineProps, 0);

      for( int iIndex = 0; iIndex < TickList.Count; iIndex++ )
      { 
        double dValue  = CommonFunctions.ToDouble( TickList[ iIndex ] );

        float  fXRadius = GetValueVector( dValue, 0 ).x;
        float  fYRadius = GetValueVector( dValue, 90 ).y;

        fXRadius = scene.ModelScaleXNR( fXRadius );
        fYRadius = scene.ModelScaleYNR( fYRadius );

        scene.Ellipse.m_Rect.X      = - fXRadius;
        scene.Ellipse.m_Rect.Y      = fYRadius;
        scene.Ellipse.m_Rect.Width  = fXRadius * 2;
        scene.Ellipse.m_Rect.Height = - fYRadius * 2;

        scene.Ellipse.Render();
      }
    }


    /// <summary>
    /// Draws one label per angle step from 0 up to, but not including, 360.
    /// </summary>
    protected void RenderRadialTexts( SceneGL scene )
    {
      if( m_RenderPass != RenderPass.ThirdPass )
        return;

      Vector vect = new Vector();

      // AngleStep must be positive for this loop to end; with step 15 it yields 24 labels, from 0
      // to 345.
      for (double dAngle = 0 ; dAngle < 360; dAngle += m_fAngleStep )
      {
        string sRad = m_LabelsValueFormat.FormatValue( dAngle * Math.PI / 180.0 );
        string sDeg = m_LabelsValueFormat.FormatValue( dAngle );

        // Both placeholders share one ValueFormatting; at 90°, "<degree>" becomes the formatted 90
        // and "<radian>" the formatted π/2.
        string sLabel = m_sLabelsFormat.Replace("<degree>", sDeg).Replace("<radian>", sRad);

        // The begin angle only shifts the position, placing the label detachment units outside the
        // ellipse edge.
        vect = GetRadianEndVector( dAngle + m_fBeginAngle, m_fLabelsDetachment);

        m_LabelsText.Render( scene, m_Chart.m_View, vect , sLabel );
      }
    }
    protected void RenderRadialTexts2D( SceneGDI scene )
    {
      ViewBase view = m_Chart.m_View;

      Vector vect = new Vector();

      for (double dAngle = 0 ; dAngle < 360; dAngle += m_fAngleStep )
      {
        string sRad = m_LabelsValueFormat.FormatValue( dAngle * Math.PI / 180.0 );
        string sDeg = m_LabelsValueFormat.FormatValue( dAngle );

        string sLabel = m_sLabelsFormat.Replace("<degree>", sDeg).Replace("<radian>", sRad);

        vect = GetRadianEndVector( dAngle + m_fBeginAngle , m_fLabelsDetachment);

        // The model-space point is projected through the chart view to a 2D screen position before
        // drawing.
        m_LabelsText.Render2D( scene, view.Project( vect.x, vect.y), sLabel);
      }
    }
  }
}
