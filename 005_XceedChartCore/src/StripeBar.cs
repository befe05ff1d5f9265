/*
 * Describes a box by its center and full size and renders it as quads. Each face pair can be left
 * out. Every Skip method drops exactly one pair of opposite faces and re-enables the other two, so
 * at most one pair is skipped at a time. A default-constructed value skips nothing and renders all
 * six faces.
 */
using System.ComponentModel;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Core
{
	[EditorBrowsable( EditorBrowsableState.Never )]
	public struct StripeBar
	{
		internal Vector Center;
		internal Vector Dimensions;

		internal bool m_bSkipTopBottom;
		internal bool m_bSkipFrontBack;
		internal bool m_bSkipLeftRight;

		internal void SkipTopBottom()
		{
			m_bSkipFrontBack = false;
			m_bSkipLeftRight = false;
			m_bSkipTopBottom = true;
		}
		
		internal void SkipLeftRight()
		{
			m_bSkipFrontBack = false;
			m_bSkipLeftRight = true;
			m_bSkipTopBottom = false;
		}

		internal void SkipFrontBack()
		{
			m_bSkipFrontBack = true;
			m_bSkipLeftRight = false;
			m_bSkipTopBottom = false;
		}

		/// <summary>
		/// Face bounds are the center plus or minus half the size on each axis. For example, center
		/// x 4 and width 2 give left 3 and right 5. Texture generation planes, when a texture is
		/// active, are set from the first face of each pair. Its opposite face lists corners in a
		/// different order.
		/// </summary>
		internal void Render( GLDevice device )
		{
			GLQuad q = device.Quad;

			float left = Center.x - Dimensions.x / 2.0f;
			float right = Center.x + Dimensions.x / 2.0f;
			float bottom = Center.y - Dimensions.y / 2.0f;
			float top = Center.y + Dimensions.y / 2.0f;
			float back = Center.z - Dimensions.z / 2.0f;
			float front = Center.z + Dimensions.z / 2.0f;

			if ( !m_bSkipFrontBack )
			{
				q.v1.SetXYZ( left, bottom, front );
				q.v2.SetXYZ( right, bottom, front );
				q.v3.SetXYZ( right, top, front );
				q.v4.SetXYZ( left, top, front );
				if ( device.CurrentTexture != null )
					device.CurrentTexture.SetTextureGenerationPlanes( ref q.v1, ref q.v4, ref q.v2 );
				q.Render();
				q.v1.SetXYZ( left, bottom, back );
				q.v2.SetXYZ( left, top, back );
				q.v3.SetXYZ( right, top, back );
				q.v4.SetXYZ( right, bottom, back );
				q.Render();
			}
			if ( !m_bSkipLeftRight )
			{
				q.v1.SetXYZ( left, bottom, back );
				q.v2.SetXYZ( left, bottom, front );
				q.v3.SetXYZ( left, top, front );
				q.v4.SetXYZ( left, top, back );
				if ( device.CurrentTexture != null )
					device.CurrentTexture.SetTextureGenerationPlanes( ref q.v1, ref q.v4, ref q.v2 );
				q.Render();
				q.v1.SetXYZ( right, bottom, front );
				q.v2.SetXYZ( right, bottom, back );
				q.v3.SetXYZ( right, top, back );
				q.v4.SetXYZ( right, top, front );
				q.Render();
			}
			if ( !m_bSkipTopBottom )
			{
				q.v1.SetXYZ( left, top, front );
				q.v2.SetXYZ( right, top, front );
				q.v3.SetXYZ( right, top, back );
				q.v4.SetXYZ( left, top, back );
				if ( device.CurrentTexture != null )
					device.CurrentTexture.SetTextureGenerationPlanes( ref q.v1, ref q.v4, ref q.v2 );
				q.Render();
				q.v1.SetXYZ( left, bottom, front );
				q.v2.SetXYZ( left, bottom, back );
				q.v3.SetXYZ( right, bottom, back );
				q.v4.SetXYZ( right, bottom, front );
				q.Render();
			}
		}
	}
}
