/*
 * Holds a 3D chart's lighting: whether lighting is on, a global ambient colour and a list of light
 * sources. SetPredefinedScheme rebuilds that list from a fixed set of schemes, each adding one or
 * two lights through AddLight. Clone gives the copy its own list of copied lights, so changing one
 * model's lights leaves the other's alone.
 */
using System;
using System.Drawing;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Lighting of a 3D chart: a global ambient colour and a set of light sources.
  /// </summary>
  [Serializable]
  public class LightModel : ICloneable
  {
    #region Fields

    internal bool m_bEnableLighting = true;
    internal Color m_GlobalAmbientLight = Color.FromArgb( 255, 51, 51, 51 );
    internal LightSourceCollection m_LightSources = new LightSourceCollection();

    #endregion

    #region Properties

    /// <summary>
    /// The light sources.
    /// </summary>
    public LightSourceCollection LightSources
    {
      get { return m_LightSources; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Replaces the lights with those of a predefined scheme. None switches lighting off.
    /// </summary>
    public void SetPredefinedScheme( LightScheme scheme )
    {
      // Clearing first makes each call replace the lights rather than add to them, so applying
      // MetallicLustre twice still leaves two lights.
      m_LightSources.Clear();
      m_bEnableLighting = ( scheme != LightScheme.None );
      // The ambient colour is reset to its field default, so every scheme starts from the same
      // base whatever was set before.
      m_GlobalAmbientLight = Color.FromArgb( 255, 51, 51, 51 );

      Color soft = Color.FromArgb( 255, 178, 178, 178 );
      Color shiny = Color.FromArgb( 255, 230, 230, 230 );
      Color dark = Color.FromArgb( 255, 25, 25, 25 );

      // None matches no case, so it leaves the list empty with lighting off; LightScheme1 shares
      // the SoftTopLeftCorner case and gives the same single light.
      switch( scheme )
      {
        case LightScheme.SoftTopLeftCorner:
        case LightScheme.LightScheme1:
          AddLight( -10, 10, 20, dark, soft, Color.Black );
          break;
        case LightScheme.SoftFrontal:
          AddLight( 0, 0, 20, dark, soft, Color.Black );
          break;
        case LightScheme.SoftTopRightCorner:
          AddLight( 10, 10, 20, dark, soft, Color.Black );
          break;
        case LightScheme.ShinyTopLeftCorner:
          AddLight( -10, 10, 20, dark, shiny, Color.White );
          break;
        case LightScheme.ShinyFrontal:
          AddLight( 0, 0, 20, dark, shiny, Color.White );
          break;
        case LightScheme.ShinyTopRightCorner:
          AddLight( 10, 10, 20, dark, shiny, Color.White );
          break;
        case LightScheme.MetallicLustre:
          AddLight( -10, 10, 20, dark, Color.FromArgb( 255, 200, 200, 210 ), Color.White );
          AddLight( 10, -10, 20, Color.Black, Color.FromArgb( 255, 90, 90, 100 ), Color.White );
          break;
        case LightScheme.NorthernLights:
          AddLight( -10, 10, 20, dark, Color.FromArgb( 255, 120, 200, 160 ), Color.Black );
          AddLight( 10, 10, 20, Color.Black, Color.FromArgb( 255, 120, 140, 220 ), Color.Black );
          break;
      }
    }

    private void AddLight( float x, float y, float z, Color ambient, Color diffuse, Color specular )
    {
      // The position vector takes x, y and z in that order; every scheme here puts z at 20.
      m_LightSources.Add( new LightSource( new Vector( x, y, z ), ambient, diffuse, specular ) );
    }

    /// <summary>
    /// Returns a deep copy of the light model.
    /// </summary>
    public object Clone()
    {
      LightModel clone = (LightModel)MemberwiseClone();

      // Without a new list the clone would share m_LightSources with this model, so
      // SetPredefinedScheme on one would clear the other's lights.
      clone.m_LightSources = new LightSourceCollection();
      foreach( LightSource lightSource in m_LightSources )
        clone.m_LightSources.Add( (LightSource)lightSource.Clone() );

      return clone;
    }

    #endregion
  }
}
