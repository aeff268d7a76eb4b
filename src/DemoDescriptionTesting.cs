/*
 * Declares an attached SkipTests flag that a demo description can carry. Combined with IsLabel,
 * the flag decides whether the test fixture checks a demo's image and description text.
 */
using System;
using System.Windows;

namespace DevExpress.Xpf.DemoBase {
	public class DemoDescriptionTesting : DependencyObject {
		public static readonly DependencyProperty SkipTestsProperty;
		static DemoDescriptionTesting() {
			SkipTestsProperty = DependencyProperty.RegisterAttached("SkipTests", typeof(bool), typeof(DemoDescriptionTesting),
				new PropertyMetadata(false, OnSkipTestChanged));
		}
		/// <summary>
		/// When IsLabel is true, setting SkipTests to true throws, so the flag can only be turned
		/// on while IsLabel is false.
		/// </summary>
		static void OnSkipTestChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			if ((bool)e.NewValue && IsLabel)
				throw new InvalidOperationException("Testing can't be skipped");
		}
		public static bool IsLabel {
			get {
				// Version.Build is the third dotted component. The result depends only on this
				// constant string.
				return new Version("10.1.7.0").Build != 0;
			}
		}
		public static bool GetSkipTests(DependencyObject d) {
			return (bool)d.GetValue(SkipTestsProperty);
		}
		public static void SetSkipTests(DependencyObject d, bool value) {
			d.SetValue(SkipTestsProperty, value);
		}
		/// <summary>
		/// IsLabel forces the checks regardless of the flag. Otherwise the attached value, false by
		/// default, decides.
		/// </summary>
		public static bool ShouldTestImageAndDescriptionText(DemoDescription descr) {
			if (IsLabel)
				return true;
			return !GetSkipTests(descr);
		}
	}
}
