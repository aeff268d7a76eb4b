/*
 * Adds a bindable CornerRadius to the standard ScrollBar.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DevExpress.Xpf.DemoBase {
	public class DemoScrollBar : ScrollBar {
		static DemoScrollBar() {
		}
		/// <summary>
		/// Defaults to a zero-radius CornerRadius when no value is set.
		/// </summary>
		public static readonly DependencyProperty CornerRadiusProperty =
			DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(DemoScrollBar),
			new FrameworkPropertyMetadata(new CornerRadius()));
		public CornerRadius CornerRadius {
			get { return (CornerRadius)GetValue(CornerRadiusProperty); }
			set { SetValue(CornerRadiusProperty, value); }
		}
	}
}
