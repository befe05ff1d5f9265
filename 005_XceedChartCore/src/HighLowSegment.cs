/*
 * Chooses the fill and line styles for a high-low segment between two data points.
 * DetermineAppearance stores either each point's own styles or the series' empty-data-point styles
 * in four fields, which callers read after calling it.
 */
using System.ComponentModel;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
   [EditorBrowsable( EditorBrowsableState.Never )]
	internal class HighLowSegment : Xceed.Chart.Core.Segment
	{
		//**************************************************************
      /// <summary>
      /// Gets a value indicating if the segment can be rendered.
      /// </summary>
      /// <returns>True</returns>
      public override bool CanRender( SceneGL scene, RenderPass rp )
      {
         return true;
      }
      
      //**************************************************************
      /// <summary>
      /// Determines the appearance of the vertex.
      /// </summary>
      /// <param name="cur">The first vertex.</param>
      /// <param name="next">The second vertex.</param>
      
      public override void DetermineAppearance( DataPoint cur, DataPoint next )
      {
         // Starts true, so each point keeps its own styles unless a later check overrides this.
         bool segment_as_in_unconnected_empty = true;

         if ( 
            ( cur.m_bIsEmptyDP == true ) || 
            ( next.m_bIsEmptyDP == true )  
            )
         {
            // A mode other than the two listed leaves the flag true.
            switch( m_Series.EmptyDataPointsAppearance.Mode )
            {
               case( EmptyDataPointsAppearanceMode.Normal ):
               {
                  segment_as_in_unconnected_empty = true;
                  break;
               }
               case( EmptyDataPointsAppearanceMode.DifferentAppearance ):
               {
                  segment_as_in_unconnected_empty = false;
                  break;
               }
            }
         }

         if ( segment_as_in_unconnected_empty == false )
         {
            // Both ends get the empty style, even if only one point is empty, so the whole segment
            // looks the same.
            m_NextDataPointFE = m_Series.EmptyDataPointsAppearance.m_FillEffect;
            m_NextDataPointLP = m_Series.EmptyDataPointsAppearance.m_LineProps;

            m_CurDataPointFE = m_Series.EmptyDataPointsAppearance.m_FillEffect;
            m_CurDataPointLP = m_Series.EmptyDataPointsAppearance.m_LineProps;
         }
         else
         {
            // For example, two non-empty points, or an empty point under Normal mode, land here
            // and keep their own styles.
            m_CurDataPointFE = cur.m_FillEffect;
            m_CurDataPointLP = cur.m_LineProps;

            m_NextDataPointFE = next.m_FillEffect;
            m_NextDataPointLP = next.m_LineProps;
         }
      }

		#region Internal
		/// <summary>
		/// These hold the styles chosen by the most recent DetermineAppearance call.
		/// </summary>
		internal Xceed.Chart.Standard.FillEffect m_CurDataPointFE;
		internal Xceed.Chart.Standard.LineProperties m_CurDataPointLP;
		internal Xceed.Chart.Standard.FillEffect m_NextDataPointFE;
		internal Xceed.Chart.Standard.LineProperties m_NextDataPointLP;
      #endregion
	}
}
