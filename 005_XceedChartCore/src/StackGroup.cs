/*
 * Groups chart series, by their indexes into a shared series collection, to compute value ranges
 * and per-category sums for stacking. The stack mode picks the rule. With no stacking, ranges come
 * from the members' own minima and maxima. With stacking, they come from per-category sums of
 * positive or negative values. With percent stacking, they are fixed at 0 and 1. The order of
 * m_arrSeries is the stacking order that the UptoIndex sums and GetPrevSeries follow.
 */
using System;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	internal class StackGroup : System.ICloneable
	{
		/// <summary>
		/// This holds indexes into m_ChartSeries, not series objects, and position in this list is
		/// the position in the stack.
		/// </summary>
		internal TypedArrayList m_arrSeries = new TypedArrayList(typeof(int));
		internal SeriesCollection m_ChartSeries;
		internal StackMode m_StackMode;

		public StackGroup()
		{
		}

		#region ICloneable Members

		public object Clone()
		{
			ReflectorReplicator r = new ReflectorReplicator();
			return (StackGroup)r.Replicate(this);
		}

		#endregion

		internal  void AddSeries(int nSeriesIndex)
		{
			m_arrSeries.Add(nSeriesIndex);
		}

		internal object GetAbsMaxValue()
		{
			object val;
			object result = System.DBNull.Value;

			switch (m_StackMode)
			{
				case StackMode.None:
					// Without stacking, only the first member's maximum is used, so the group must
					// hold at least one series.
					Series tmp = (Series)m_ChartSeries[(int)m_arrSeries[0]];
					return tmp.Values.GetMaxValueDbl();

				case StackMode.Stack:
					// The per-category sum is a boxed double, so the first loop stops at category
					// 0 whenever there is at least one category. With no categories the result
					// stays DBNull.
					int attemptsCount = GetMaxCategoryCount();
					int categoriesDone = 0;
					for (; categoriesDone < attemptsCount; categoriesDone++)
					{
						val = GetAbsSumForCategory(categoriesDone);
						if (val != System.DBNull.Value)
						{
							result = val;
							break;
						}
					}
					for (int i = categoriesDone + 1; i < attemptsCount; i++)
					{
						val = GetAbsSumForCategory(i);
						if ((val != System.DBNull.Value) && (CommonFunctions.ToDouble(result) < CommonFunctions.ToDouble(val)))
							result = val;
					}

					return result;

				case StackMode.StackPercent:
					return 1;
			}
			return result;
		}

		internal object GetAbsMinValue()
		{
			object result = System.DBNull.Value;
			switch (m_StackMode)
			{
				case StackMode.None:
					Series tmp = (Series)m_ChartSeries[(int)m_arrSeries[0]];
					return tmp.Values.GetMinValueDbl();

				case StackMode.Stack:
				case StackMode.StackPercent:
					return 0;
			}
			return result;

		}

		internal double GetAbsSumForCategory( int nCategory )
		{
			// This adds the absolute values of every member that has this category, skipping
			// DBNull. Values 3, -2 and DBNull give 5. Shorter series add nothing for categories
			// past their end.
			SeriesCollection serColl = m_ChartSeries;
			object result = System.DBNull.Value;
			double sum = 0;
			for ( int i = 0; i < m_arrSeries.Count ; i++ )
			{
				Series ser = (Series)serColl[(int)m_arrSeries[i]];
				if ( nCategory < ser.Values.Count )
				{
					result = ser.Values.GetValueForIndex(nCategory);
					if ( result != System.DBNull.Value)
						sum += Math.Abs(CommonFunctions.ToDouble(result));
				}
			}
			return (sum);
		}

		internal double GetAbsSumForCategoryUptoIndex( int nCategory, int nIndex )
		{
			SeriesCollection serColl = m_ChartSeries;
			double sum = 0;
			// Only members before position nIndex are summed, so nIndex 0 gives 0.
			for ( int i = 0; i < nIndex; i++ )
			{
				Series ser = (Series)serColl[(int)m_arrSeries[i]];
				if ( nCategory < ser.Values.Count )
				{
					object result = ser.Values.GetValueForIndex(nCategory);
					if ( result != System.DBNull.Value)
						sum += Math.Abs(CommonFunctions.ToDouble(result));
				}
			}
			return (sum);
		}

		internal int GetMaxCategoryCount()
		{
			// The result is the length of the longest member's values, or 0 for an empty group.
			// Shorter series are handled by the Count checks in the sum methods.
			int nMax = 0;
			for ( int i = 0; i < m_arrSeries.Count ; i++ )
			{
				Series ser = (Series)m_ChartSeries[(int)m_arrSeries[i]];
				int len = ser.Values.Count;
				if ( len > nMax )
					nMax = len;
			}

			return ( nMax );
		}

		internal object GetMaxValue()
		{
			object result = System.DBNull.Value;
			object val;
			bool bCheck = true;
			switch (m_StackMode)
			{
				case StackMode.None:
					// The result is the largest of the members' maxima, ignoring DBNull ones. It
					// stays DBNull if every maximum is DBNull or the group is empty.
					for ( int i = 0; i < m_arrSeries.Count; i++ )
					{
						Series ser = (Series)m_ChartSeries[(int)m_arrSeries[i]];
						val = ser.Values.GetMaxValueDbl();
						if (val != System.DBNull.Value)
						{
							if (bCheck)
							{
								result = val;
								bCheck = false;
							}
							else if (CommonFunctions.ToDouble(val) > CommonFunctions.ToDouble(result))
								result = val;
						}
					}
					return result;

				case StackMode.Stack:
					// The result is the largest positive-only sum over all categories. Category
					// sums of 5 and 9 give 9.
					int attemptsCount = GetMaxCategoryCount();
					int categoriesDone = 0;
					for (; categoriesDone < attemptsCount; categoriesDone++)
					{
						val = GetSumForCategory(categoriesDone, true);
						if (val != System.DBNull.Value)
						{
							result = val;
							break;
						}
					}
					for (int i = categoriesDone + 1; i < attemptsCount; i++)
					{
						val = GetSumForCategory(i, true);
						if ((val != System.DBNull.Value) && (CommonFunctions.ToDouble(result) < CommonFunctions.ToDouble(val)))
							result = val;
					}

					return result;

				case StackMode.StackPercent:
					return 1;
			}
			return result;
		}

		internal object GetMinValue()
		{
			object result = System.DBNull.Value;
			object val;
			bool bCheck = true;
			switch (m_StackMode)
			{
				case StackMode.None:
					for ( int i = 0; i < m_arrSeries.Count; i++ )
					{
						Series ser = (Series)m_ChartSeries[(int)m_arrSeries[i]];
						val = ser.Values.GetMinValueDbl();
						if (val != System.DBNull.Value)
						{
							if (bCheck)
							{
								result = val;
								bCheck = false;
							}
							else if (CommonFunctions.ToDouble(val) < CommonFunctions.ToDouble(result))
								result = val;
						}
					}
					return result;

				case StackMode.Stack:
					// The result is the smallest negative-only sum, which is never above 0. A
					// category holding 3, -2 and -4 gives -6.
					int attemptsCount = GetMaxCategoryCount();
					int categoriesDone = 0;
					for (; categoriesDone < attemptsCount; categoriesDone++)
					{
						val = GetSumForCategory(categoriesDone, false);
						if (val != System.DBNull.Value)
						{
							result = val;
							break;
						}
					}
					for (int i = categoriesDone + 1; i < attemptsCount; i++)
					{
						val = GetSumForCategory(i, false);
						if ((val != System.DBNull.Value) && (CommonFunctions.ToDouble(result) > CommonFunctions.ToDouble(val)))
							result = val;
					}

					return result;

				case StackMode.StackPercent:
					return 0;
			}
			return result;
		}

		internal void GetPosNegSumForCategory(int nCategory, ref double dPosSum, ref double dNegSum)
		{
			// Positives and negatives are summed separately. Values 3, -2, -4 and 1 give a
			// positive sum of 4 and a negative sum of -6.
			object valPosCat = GetSumForCategory(nCategory, true);
			if (valPosCat == System.DBNull.Value)
				dPosSum = 0.0;
			else
				dPosSum = CommonFunctions.ToDouble(valPosCat);

			valPosCat = GetSumForCategory(nCategory, false);
			if (valPosCat == System.DBNull.Value)
				dNegSum = 0.0;
			else
				dNegSum = CommonFunctions.ToDouble(valPosCat);

		}

		internal void GetPosNegSumForCategoryUptoIndex(int nCategory, int nIndex, ref double dPosSum, ref double dNegSum)
		{
			SeriesCollection serColl = m_ChartSeries;
			dPosSum = 0.0; dNegSum = 0.0;

			// Only members before nIndex are counted. A zero falls into the negative branch but
			// adds nothing.
			for (int i = 0; i < nIndex; i++)
			{
				Series ser = (Series)serColl[(int)m_arrSeries[i]];
				if (nCategory < ser.Values.Count)
				{
					object result = ser.Values.GetValueForIndex(nCategory);
					if (result != System.DBNull.Value)
					{
						double val = CommonFunctions.ToDouble(result);
						if (val > 0)
							dPosSum += val;
						else
							dNegSum += val;

					}
				}
			}
		}

		internal SeriesBase GetPrevSeries( int nIndexInGroup )
		{
			// The first member has no predecessor, so it gets null.
			if ( nIndexInGroup == 0 )
				return null;

			return ( m_ChartSeries[(int)m_arrSeries[nIndexInGroup-1]] );
		}

		internal object GetSumForCategory( int nCategory, bool bCountPositive )
		{
			SeriesCollection serColl = m_ChartSeries;
			object result = System.DBNull.Value;
			double sum = 0;
			// Zeros are excluded from both directions. When no value matches, the result is a
			// boxed 0, not DBNull.
			for ( int i = 0; i < m_arrSeries.Count ; i++ )
			{
				Series ser = (Series)serColl[(int)m_arrSeries[i]];
				if ( nCategory < ser.Values.Count )
				{
					result = ser.Values.GetValueForIndex(nCategory);
					if ( result != System.DBNull.Value)
					{
						if ( bCountPositive )
						{
							if ( CommonFunctions.ToDouble(result) > 0 )
								sum += CommonFunctions.ToDouble(result);
						}
						else
						{
							// Count negative
							if ( CommonFunctions.ToDouble(result) < 0 )
								sum += CommonFunctions.ToDouble(result);
						}
					}
				}
			}
			return (sum);
		}
	}
}
