/*
 * Converter usable directly in XAML that maps a value linearly to Offset + Scale * value. A bool
 * counts as 1 or 0. Conversion only runs one way.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Data;


namespace DevExpress.Xpf.DemoBase {
	#region LerpInfo

	public class LerpConverter : System.Windows.Markup.MarkupExtension, System.Windows.Data.IValueConverter {
		#region IValueConverter Members

		public double Offset { get; set; }
		public double Scale { get; set; }
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			double val;
			// With Offset 0.2 and Scale 0.8, true gives 1.0 and false gives 0.2. Any non-bool
			// value must be a boxed double or the cast throws.
			if(value is bool)
				val = (bool)value ? 1 : 0;
			else
				val = (double)value;
			return Offset + Scale * val;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			throw new NotSupportedException();
		}
		#endregion

		#region MarkupExtension Members

		public override object ProvideValue(IServiceProvider serviceProvider) {
			return this;
		}

		#endregion
	}
	#endregion
}
