using System.Windows;
using DevExpress.Xpf.DemoBase;

namespace ExampleDemo {
	public partial class SecondModule : DemoModuleControl {
		int clicks;
		public SecondModule() {
			InitializeComponent();
		}
		void OnButtonClick(object sender, RoutedEventArgs e) {
			clicks++;
			button.Content = string.Format("Clicked {0} time(s)", clicks);
		}
	}
}
