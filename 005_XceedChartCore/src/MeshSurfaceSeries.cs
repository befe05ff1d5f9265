using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// A surface over a mesh of nodes: the elevation of each node of a GridSizeX by GridSizeZ mesh.
  /// Surfaces are drawn only by the OpenGL device.
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class MeshSurfaceSeries : SurfaceSeriesBase
  {
    #region Constructors

    [EditorBrowsable( EditorBrowsableState.Never )]
    public MeshSurfaceSeries()
    {
    }

    #endregion

    #region Public Methods

    public override DataSeriesCollection GetDataSeries( DataSeriesMask included, DataSeriesMask excluded, bool forceAlign )
    {
      DataSeriesCollection arrDataSeries = new DataSeriesCollection();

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
      return SeriesType.MeshSurface;
    }

    internal override string GetSeriesTypeStr()
    {
      return "Mesh Surface";
    }

    internal override bool HasNoSegments()
    {
      return m_Data.HasNoSegments();
    }

    internal override void RenderFrameDots( SceneGL scene )
    {
      throw new NotImplementedException();
    }

    internal override void RenderFrameMeshContour( SceneGL scene )
    {
      throw new NotImplementedException();
    }

    internal override void RenderSelectionPolygons( SceneGL scene )
    {
      throw new NotImplementedException();
    }

    internal override void RenderUniformFilling()
    {
      throw new NotImplementedException();
    }

    internal override void RenderZoneFilling()
    {
      throw new NotImplementedException();
    }

    internal override void SetDataSeries( DataSeriesCollection col )
    {
      m_Data.SetDataSeries( col );
    }

    internal override void SetTexturePlane( SceneGL scene )
    {
      throw new NotImplementedException();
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

    #endregion
  }
}
