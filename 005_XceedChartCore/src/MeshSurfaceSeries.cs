using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// A surface over a mesh of nodes: the elevation of each node of a GridSizeX by GridSizeZ mesh.
  /// It is drawn as the grid surface is.
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class MeshSurfaceSeries : GridSurfaceSeries
  {
    #region Constructors

    [EditorBrowsable( EditorBrowsableState.Never )]
    public MeshSurfaceSeries()
    {
    }

    #endregion

    #region Internal Methods

    internal override SeriesType GetSeriesType()
    {
      return SeriesType.MeshSurface;
    }

    internal override string GetSeriesTypeStr()
    {
      return "Mesh Surface";
    }

    #endregion
  }
}
