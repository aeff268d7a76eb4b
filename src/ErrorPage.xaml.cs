/*
 * Error page that, once its text block loads, explains that complex XAML values can't be read
 * because the en-US decimal separator was changed. It shows the separator now in effect.
 */
using System.Windows.Controls;
using System.Windows;
using System.Globalization;

namespace DevExpress.Xpf.DemoBase {
	public partial class ErrorPage : Page {
		public ErrorPage() {
			InitializeComponent();
		}

		void textBlock_Loaded(object sender, RoutedEventArgs e) {
			textBlock.Text = string.Format("\n\tError.\n" +
				"\tIt is impossible to correctly de-serialize some complex values from XAML, because the separator symbol of your English local " +
				"settings has been changed to '{0}'. Please change it again to '.' to make your XBAP application work correctly.\n\t" +
				"\n\tFor more information, refer to http://support.microsoft.com/kb/968227.",
				CultureInfo.GetCultureInfo("en-us").NumberFormat.NumberDecimalSeparator);
		}
	}
}
