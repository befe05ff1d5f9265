using System;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Core;

namespace ChartExample
{
	/// <summary>
	/// A form holding a chart with a bar and a line series, the chart's toolbar and its data grid.
	/// </summary>
	class ChartForm : Form
	{
		public ChartForm()
		{
			Text = "Chart example";
			Width = 800;
			Height = 600;

			ChartControl chart = new ChartControl();
			chart.Dock = DockStyle.Fill;

			BarSeries bar = (BarSeries)chart.Charts[0].Series.Add(SeriesType.Bar);
			bar.Add(10);
			bar.Add(25);
			bar.Add(18);
			LineSeries line = (LineSeries)chart.Charts[0].Series.Add(SeriesType.Line);
			line.Add(12);
			line.Add(20);
			line.Add(30);

			ChartToolbarControl toolbar = new ChartToolbarControl();
			toolbar.ChartControl = chart;

			ChartGridControl grid = new ChartGridControl();
			grid.Dock = DockStyle.Bottom;
			grid.Height = 150;
			grid.ChartControl = chart;

			Controls.Add(chart);
			Controls.Add(grid);
			Controls.Add(toolbar);
		}
	}

	class Program
	{
		[STAThread]
		static int Main()
		{
			Application.EnableVisualStyles();
			try
			{
				Application.Run(new ChartForm());
				return 0;
			}
			catch (LicenseException e)
			{
				// No licence key is valid: the chart refuses to be created.
				Console.Error.WriteLine("Licence refused: " + e.Message);
				return 1;
			}
		}
	}
}
