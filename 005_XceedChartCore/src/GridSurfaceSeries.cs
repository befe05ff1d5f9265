/*
 * Shows a GridSurfaceData grid as a surface series. The X and Z axis ranges come from node indices
 * and the Y range from the elevations. InitRenderCache turns every node into a SurfacePoint in
 * model space, stored in m_arrPoints as [x, z]. The dot, mesh, selection and filling passes read
 * that array, so InitRenderCache must run before them. Each cell is the quad between four
 * neighbouring nodes, drawn as two triangles, either as plain vertices or through the zone
 * triangle for palette zones.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// A surface over a regular grid: the elevation of each node of a GridSizeX by GridSizeZ grid.
  /// Surfaces are drawn only by the OpenGL device.
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class GridSurfaceSeries : SurfaceSeriesBase
  {
    #region Constructors

    [EditorBrowsable( EditorBrowsableState.Never )]
    public GridSurfaceSeries()
    {
    }

    #endregion

    #region Public Methods

    public override DataSeriesCollection GetDataSeries( DataSeriesMask included, DataSeriesMask excluded, bool forceAlign )
    {
      DataSeriesCollection arrDataSeries = new DataSeriesCollection();

      // All of the grid's data series belong to the Values flag, so they are returned together or
      // not at all.
      if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.Values ) )
      {
        foreach( DataSeries ds in m_Data.m_arrSeries )
          arrDataSeries.Add( ds );
      }

      if( !arrDataSeries.IsAligned() && forceAlign )
        arrDataSeries.Align();

      return arrDataSeries;
    }

    #endregion

    #region Internal Methods

    internal override int GetCategoriesCount()
    {
      return m_Data.GridSizeX;
    }

    internal override int GetCellCountX()
    {
      // A row of N nodes has N - 1 cells; the clamp gives 0 cells rather than -1 for an empty
      // grid.
      return Math.Max( 0, m_Data.GridSizeX - 1 );
    }

    /// <summary>
    /// Y spans the elevations; X and Z span the node indices.
    /// </summary>
    internal override object GetMaxValue( DimensionType DimType, int nAxisId )
    {
      switch( DimType )
      {
        case DimensionType.YDimension:
          return m_Data.GetMaxY();
        case DimensionType.ZDimension:
          // Z and X span node indices, so a 5 by 3 grid gives an X range of 0 to 4 and a Z range
          // of 0 to 2, starting at the 0 returned by GetMinValue.
          return Math.Max( 0, m_Data.GridSizeZ - 1 );
        default:
          return Math.Max( 0, m_Data.GridSizeX - 1 );
      }
    }

    internal override object GetMinValue( DimensionType DimType, int nAxisId )
    {
      if( DimType == DimensionType.YDimension )
        return m_Data.GetMinY();

      return 0;
    }

    internal override SeriesType GetSeriesType()
    {
      return SeriesType.GridSurface;
    }

    internal override string GetSeriesTypeStr()
    {
      return "Grid Surface";
    }

    internal override bool HasNoSegments()
    {
      return m_Data.HasNoSegments();
    }

    /// <summary>
    /// Builds the surface's points from the data (in flat mode all at the flat elevation) and
    /// takes the data's range for the automatic palette.
    /// </summary>
    internal override void InitRenderCache( SceneGL scene )
    {
      base.InitRenderCache( scene );

      // The data range is kept here for the automatic palette used by the filling passes.
      m_dDataMinY = m_Data.GetMinY();
      m_dDataMaxY = m_Data.GetMaxY();
      m_arrPoints = new SurfacePoint[ m_Data.GridSizeX, m_Data.GridSizeZ ];

      for( int z = 0; z < m_Data.GridSizeZ; z++ )
      {
        for( int x = 0; x < m_Data.GridSizeX; x++ )
        {
          SurfacePoint point = new SurfacePoint();
          point.m_dValue = CommonFunctions.ToDouble( m_Data.GetValue( x, z ) );
          // In flat mode every node gets the same elevation, but m_dValue still holds the real
          // value.
          float fY = m_bDrawFlat ? m_fFlatElevation : m_VerticalAxis.GetValueCoordinate( point.m_dValue );
          // X and Z use the node indices as axis values, matching the index ranges from
          // GetMaxValue.
          point.m_vec = new Vector( m_HorizontalAxis.GetValueCoordinate( x ), fY, m_DepthAxis.GetValueCoordinate( z ) );
          m_arrPoints[ x, z ] = point;
        }
      }
    }

    internal override void RenderFrameDots( SceneGL scene )
    {
      GLSurfacePolygon.Begin( scene, "SurfaceDot", 1 );

      foreach( SurfacePoint point in m_arrPoints )
        GLSurfacePolygon.Vertex( ref point.m_vec );

      GLSurfacePolygon.End();
    }

    /// <summary>
    /// Lines along the cells' edges.
    /// </summary>
    internal override void RenderFrameMeshContour( SceneGL scene )
    {
      GLSurfacePolygon.Begin( scene, "SurfaceLine", 2 );

      for( int z = 0; z < m_Data.GridSizeZ; z++ )
      {
        for( int x = 0; x < m_Data.GridSizeX; x++ )
        {
          // Each node links only to its right and far neighbours, so every edge is drawn once: a 5
          // by 3 grid gives 4 * 3 + 5 * 2 = 22 lines.
          if( x + 1 < m_Data.GridSizeX )
            RenderMeshLine( m_arrPoints[ x, z ], m_arrPoints[ x + 1, z ] );

          if( z + 1 < m_Data.GridSizeZ )
            RenderMeshLine( m_arrPoints[ x, z ], m_arrPoints[ x, z + 1 ] );
        }
      }

      GLSurfacePolygon.End();
    }

    internal override void RenderSelectionPolygons( SceneGL scene )
    {
      GLSurfacePolygon.Begin( scene, "SurfaceTriangle", 3 );
      RenderCells( scene, false );
      GLSurfacePolygon.End();
    }

    internal override void RenderUniformFilling()
    {
      // Passing no scene skips the selection ids, and false sends vertices straight to the open
      // polygon batch.
      RenderCells( null, false );
    }

    internal override void RenderZoneFilling()
    {
      RenderCells( null, true );
    }

    internal override void SetDataSeries( DataSeriesCollection col )
    {
      m_Data.SetDataSeries( col );
    }

    /// <summary>
    /// The texture lies on the chart's floor plane, spanning its X and Z ranges.
    /// </summary>
    internal override void SetTexturePlane( SceneGL scene )
    {
      Vector o = new Vector( m_Chart.m_fBeginX, 0, m_Chart.m_fBeginZ );
      Vector ox = new Vector( m_Chart.m_fEndX, 0, m_Chart.m_fBeginZ );
      Vector oy = new Vector( m_Chart.m_fBeginX, 0, m_Chart.m_fEndZ );

      scene.CurrentTexture.SetTextureGenerationPlanes( ref o, ref ox, ref oy );
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Two triangles per cell, the cells in m_RenderOrder, split into palette zones when bZones is
    /// set. With a selection scene, each cell is attributed to its number (X fastest).
    /// </summary>
    private void RenderCells( SceneGL selectionScene, bool bZones )
    {
      SurfaceRenderOrderInfo order = new SurfaceRenderOrderInfo();
      // The order info walks the cells in m_RenderOrder. The loop stops when z reaches nBoundZ.
      order.InitForSegments( m_RenderOrder, m_Data.GridSizeX, m_Data.GridSizeZ );

      for( int x = order.nInitialX, z = order.nInitialZ; z != order.nBoundZ; order.GetNextQuadIndices( ref x, ref z ) )
      {
        if( selectionScene != null )
          selectionScene.SetEventSink( m_Interactivity, z * GetCellCountX() + x );

        // Both triangles share the diagonal from (x, z) to (x + 1, z + 1) and together cover the
        // cell.
        RenderTriangle( m_arrPoints[ x, z ], m_arrPoints[ x + 1, z ], m_arrPoints[ x + 1, z + 1 ], bZones );
        RenderTriangle( m_arrPoints[ x, z ], m_arrPoints[ x + 1, z + 1 ], m_arrPoints[ x, z + 1 ], bZones );
      }
    }

    private void RenderTriangle( SurfacePoint p1, SurfacePoint p2, SurfacePoint p3, bool bZones )
    {
      if( bZones )
      {
        // In zone mode the triangle goes through m_ZoneTriangle, where RenderZoneFilledTriangle
        // draws it.
        m_ZoneTriangle.SetVertices( p1, p2, p3 );
        RenderZoneFilledTriangle();
      }
      else
      {
        // Outside zone mode, the three vertices go into the polygon batch opened by the caller.
        GLSurfacePolygon.Vertex( ref p1.m_vec );
        GLSurfacePolygon.Vertex( ref p2.m_vec );
        GLSurfacePolygon.Vertex( ref p3.m_vec );
      }
    }

    #endregion

    #region Properties

    [Category( "Data Series" )]
    [Description( "The elevations of the surface's nodes." )]
    public GridSurfaceData Data
    {
      get { return m_Data; }
    }

    #endregion

    #region Data

    internal GridSurfaceData m_Data = new GridSurfaceData();

    [NonSerialized]
    internal SurfacePoint[,] m_arrPoints;

    #endregion
  }
}
