/*
 * Holds axis options as plain fields (scale kind, visibility, formatting and layout indices, title
 * text, color and font), with no behavior of its own.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.Standard;

namespace Xceed.Chart
{
	[ClassInterface ( ClassInterfaceType.AutoDual )]
	internal class AxisWizardOptions
	{
		// MEMBERS
		internal bool m_bNumericScale;
		internal bool m_bShowAxis;
		internal int m_nFormattingIndex;
		internal int m_nLayoutIndex;
		internal string m_sAxisTitle;
		internal Color m_TitleColor ;
		internal Font m_TitleFont ;


		/// <summary>
		/// Leaves each field at its default: false, zero, null title and font, and an empty Color.
		/// </summary>
		public AxisWizardOptions()
		{
		}
	}
}
