/*
 * Shows an about page with a fixed version string and, outside browser hosting, the serial number
 * from WpfSerialNumberProvider; clicked hyperlinks open in an external process.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Navigation;
using DevExpress.Utils;

namespace DevExpress.Xpf.DemoBase {
	public partial class AboutPage : UserControl {
		public AboutPage() {
			this.InitializeComponent();
		}
		protected override void OnInitialized(EventArgs e) {
			base.OnInitialized(e);
			this.versionText.Text = "v2010 vol 1";

			// Browser-hosted pages skip the serial lookup and collapse its label; otherwise an
			// empty serial is replaced by a trial marker.
			if (!BrowserInteropHelper.IsBrowserHosted) {
				this.serialNumber.Text = GetSerialNumber();
				if (this.serialNumber.Text == "") {
					this.serialNumber.Text = "-- TRIAL VERSION --";
				}
			} else {
				this.serialNumberLabel.Visibility = Visibility.Collapsed;
			}
		}
		private string GetSerialNumber() {
			string result = string.Empty;
			result = WpfSerialNumberProvider.GetSerial();
			return result;
		}
		void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e) {
			if (!BrowserInteropHelper.IsBrowserHosted) {
				Navigate(e);
			}
		}
		/// <summary>
		/// Marking the event handled keeps the hosting frame from also navigating.
		/// </summary>
		protected virtual void Navigate(RequestNavigateEventArgs e) {
			e.Handled = true;
			Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
		}
	}
}
