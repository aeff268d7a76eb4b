using System.Windows;
using DevExpress.Xpf.DemoBase;

namespace ExampleDemo {
	public partial class App : Application {
		void OnStartup(object sender, StartupEventArgs e) {
			MainWindow = new MainWindow();
			MainWindow.Show();
		}
	}
	public class MainWindow : DemoWindow {
		public MainWindow() {
			Title = "Example Demo";
		}
	}
	/// <summary>
	/// The demo's own navigation group; every description of the group names this one object.
	/// </summary>
	public static class DemoGroups {
		public static readonly GroupDescription Basics = new GroupDescription("Basics");
	}
}
