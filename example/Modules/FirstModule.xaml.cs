using System.Windows;
using DevExpress.Xpf.DemoBase;

namespace ExampleDemo {
	public partial class FirstModule : DemoModuleControl {
		public FirstModule() {
			InitializeComponent();
		}
		void OnButtonClick(object sender, RoutedEventArgs e) {
			MessageBox.Show("Hello!");
		}
	}
}
