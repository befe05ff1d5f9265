using System.Windows;

namespace HRTreeView
{
	public partial class App : Application
	{
		public App()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the HR tree page.
		/// </summary>
		private void Application_Startup(object sender, StartupEventArgs e)
		{
			RootVisual = new MainPage();
		}
	}
}
