/*
 * Accumulates how far a chart surface must reach past its data range on one axis, both as world
 * sizes (m_fSize fields) and as scale fractions (m_dScale fields), at the low and high ends. Each
 * Inflate method acts only for one axis kind and raises both ends to half the given size or
 * percent. AccumulateMinMax merges another instance by taking the larger value of each field, and
 * GetSizeMinMaxInflate converts the size part into scale units for an axis. Reset sets all four
 * fields to zero, after which HasInflate returns false.
 */
namespace Xceed.Chart.Core
{
	using System.Runtime.InteropServices;

	//holds surface inflate info in world.
	[ClassInterface(ClassInterfaceType.AutoDual)]
	internal class InflateInfo
	{
		/// <summary>either x or z (left, right, for depth)</summary>
		public float m_fSizeMin;
		/// <summary>either x or z (left, right, for depth)</summary>
		public float m_fSizeMax;

		/// <summary>x, z, y</summary>
		public double m_dScaleMin;
		/// <summary>x, z, y</summary>
		public double m_dScaleMax;

		//keeps the maximum inflate.
		public void AccumulateMinMax(InflateInfo src)
		{
			// Each field is compared on its own, so the result can combine bounds from different
			// sources; no field ever decreases here.
			if(m_fSizeMin < src.m_fSizeMin)
				m_fSizeMin = src.m_fSizeMin;
			if(m_fSizeMax < src.m_fSizeMax)
				m_fSizeMax = src.m_fSizeMax;
			if(m_dScaleMin < src.m_dScaleMin)
				m_dScaleMin = src.m_dScaleMin;
			if(m_dScaleMax < src.m_dScaleMax)
				m_dScaleMax = src.m_dScaleMax;
		}

		private void ApplyEqualScaleInflate(double dScaleInflate)
		{
			// Each bound is raised to this value if it is smaller; a larger bound is kept.
			if(dScaleInflate > m_dScaleMax)
				m_dScaleMax = dScaleInflate;
			if(dScaleInflate > m_dScaleMin)
				m_dScaleMin = dScaleInflate;
		}

		private void ApplyEqualSizeInflate(float fSizeInflate)
		{
			if(fSizeInflate > m_fSizeMax)
				m_fSizeMax = fSizeInflate;
			if(fSizeInflate > m_fSizeMin)
				m_fSizeMin = fSizeInflate;
		}

		/// <summary>
		/// The ruler length minus both size inflates is the room left for the scale total, so d is
		/// world units per scale unit, and each size is divided by d. Example: ruler 100, sizes 10
		/// and 10, total 8 gives g = 80, d = 10, and 1 and 1. If the total is 0 or the sizes fill
		/// the ruler, both outputs stay 0.
		/// </summary>
		public void GetSizeMinMaxInflate(Axis axis, ref double dScaleMinInf, ref double dScaleMaxInf)
		{
			dScaleMinInf = 0.0;
			dScaleMaxInf = 0.0;

			if(axis.m_Scale.GetTotal() != 0)
			{
				float f = axis.m_AxisRuler.GetSize();
				float h = m_fSizeMin + m_fSizeMax;
				if(f > h)
				{
					float g = f - h;
					double d = g / axis.m_Scale.GetTotal();
					dScaleMinInf = (float)(m_fSizeMin / d);
					dScaleMaxInf = (float)(m_fSizeMax / d);
				}
			}
		}

		/// <summary>
		/// True if any of the four fields is nonzero.
		/// </summary>
		public bool HasInflate()
		{
			if(m_fSizeMin != 0.0 || m_fSizeMax != 0.0 || m_dScaleMin != 0.0 || m_dScaleMax != 0.0)
				return true;
			return false;
		}

		public void InflateWithPercentDepth(Axis axis, Series series, int nDepthPercent)
		{
			if(axis is DepthAxis)
			{
				if(axis.ScaleMode != AxisScaleMode.Dimension )
				{
					// Dividing by 200 gives half the percent as a fraction for each end; for
					// example, 50 percent becomes 0.25.
					ApplyEqualScaleInflate(nDepthPercent/200.0f);
				}
				else
				{
					int index = series.GetSeriesIndex();
					AxisScaleDimension scale = (AxisScaleDimension)axis.m_Scale;
					// With data points on ticks, only series index 0 and the index equal to m_dMax
					// - 1 get the inflate; every other series adds nothing.
					if( (scale.m_bDisplayDataPointsBetweenTicks == false) && (index == 0 || index == scale.m_dMax-1) )
					{
						ApplyEqualScaleInflate(nDepthPercent/200.0f);
					}
				}
			}
		}

		public void InflateWithPercentWidth(Axis axis, Series series, int nWidthPercent)
		{
			if(axis is HorizontalAxis)
			{
				if(axis.ScaleMode != AxisScaleMode.Dimension)
				{
					ApplyEqualScaleInflate(nWidthPercent/200.0f);
				}
				else
				{
					AxisScaleDimension scale = (AxisScaleDimension)axis.m_Scale;
					// On a dimension scale, the inflate applies only when points sit on ticks and
					// m_dMax is greater than 1.
					if(scale.m_bDisplayDataPointsBetweenTicks == false && scale.m_dMax > 1)
					{
						ApplyEqualScaleInflate(nWidthPercent/200.0f);
					}
				}
			}
		}

		//if the scale is Point-Standard, then we inflate half of full size
		public void InflateWithSizeDepth(Axis axis, float fSize)
		{
			if(axis is DepthAxis)
			{
				if(axis.ScaleMode != AxisScaleMode.Dimension)
				{
					ApplyEqualSizeInflate(fSize/2.0f);
				}
				else
				{
					AxisScaleDimension scale = (AxisScaleDimension)axis.m_Scale;
					// When points lie between ticks, the cell size is subtracted first and only
					// the excess is split between the two ends; for example, size 30 with cell 20
					// gives 5. A size no larger than the cell adds nothing.
					if(scale.m_bDisplayDataPointsBetweenTicks)
					{
						float f = 0;
						
						f = axis.GetCellSize();

						if(fSize > f)
							ApplyEqualSizeInflate( (fSize - f)/2.0f);
					}
					else
					{
						ApplyEqualSizeInflate(fSize/2.0f);
					}
				}
			}
		}

		//if the scale is Point-Standard, then we inflate half of full size
		public void InflateWithSizeHeight(Axis axis, float fSize)
		{
			// Same rules as InflateWithSizeDepth, but it acts only for a VerticalAxis.
			if(axis is VerticalAxis)
			{
				if(axis.ScaleMode != AxisScaleMode.Dimension)
				{
					ApplyEqualSizeInflate(fSize/2.0f);
				}
				else
				{
					AxisScaleDimension scale = (AxisScaleDimension)axis.m_Scale;
					if(scale.m_bDisplayDataPointsBetweenTicks)
					{
						float f = 0;
						
						f = axis.GetCellSize();

						if(fSize > f)
							ApplyEqualSizeInflate( (fSize - f)/2.0f);
					}
					else
					{
						ApplyEqualSizeInflate(fSize/2.0f);
					}
				}
			}
		}

		//if the scale is Point-Standard, then we inflate half of full size
		public void InflateWithSizeWidth(Axis axis, float fSize)
		{
			// Same rules as InflateWithSizeDepth, but it acts only for a HorizontalAxis.
			if(axis is HorizontalAxis)
			{
				if(axis.ScaleMode != AxisScaleMode.Dimension)
				{
					ApplyEqualSizeInflate(fSize/2.0f);
				}
				else
				{
					AxisScaleDimension scale = (AxisScaleDimension)axis.m_Scale;
					if(scale.m_bDisplayDataPointsBetweenTicks)
					{
						float f = 0;
						
						f = axis.GetCellSize();

						if(fSize > f)
							ApplyEqualSizeInflate( (fSize - f)/2.0f);
					}
					else
					{
						ApplyEqualSizeInflate(fSize/2.0f);
					}
				}
			}
		}

		public void Reset()
		{
			m_fSizeMin = 0;
			m_fSizeMax = 0;
			m_dScaleMin = 0;
			m_dScaleMax = 0;
		}
		 
	}
}
