/*
 * Hosts the demo's main control in WPF, as a navigable page or as a desktop window, and adds a
 * converter that halves a number and can be used inline in XAML. Both hosts create a
 * DemoMainControl, make it their content and keep at least 800 by 600. On Loaded, both pass
 * themselves to DemoTestingHelper.StartTestingIfNeeded. The page hides the navigation bar of any
 * NavigationWindow the application navigates in. The window adds the code language to its title.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Navigation;
using System.Globalization;
using System.Windows.Data;
using DevExpress.Xpf.DemoBase.DemoTesting;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.DemoBase {
	public class MiddleValueConverter : System.Windows.Markup.MarkupExtension, System.Windows.Data.IValueConverter {
		#region MarkupExtension Members

		public override object ProvideValue(IServiceProvider serviceProvider) {
			return this;
		}

		#endregion

		#region IValueConverter Members

		/// <summary>
		/// The value must be a boxed double or the cast throws; 300 gives 150, and ConvertBack
		/// doubles 150 back to 300.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			double val = (double)value;
			return val / 2.0;
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			double val = (double) value;
			return val * 2.0;
		}
		#endregion
	}

	public class DemoPage : Page {
		internal DemoMainControl DemoMainControl { get { return demoMainControl; } }

		static DemoPage() {
			// Makes the page look up its theme style by the DemoPage type key rather than the Page
			// style.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(DemoPage), new FrameworkPropertyMetadata(typeof(DemoPage)));
		}
		protected DemoMainControl demoMainControl = new DemoMainControl();

		public DemoPage() {
			// The handler is on the application, so it runs for every navigation in the app, not
			// only this page's.
			Application.Current.Navigated += new NavigatedEventHandler(OnCurrentApplicationNavigated);
			this.Content = demoMainControl;
			MinWidth = 800;
			MinHeight = 600;
			Loaded += new RoutedEventHandler(DemoPage_Loaded);
		}

		void OnCurrentApplicationNavigated(object sender, NavigationEventArgs e) {
			NavigationWindow nw = e.Navigator as NavigationWindow;
			if(nw != null) {
				nw.ShowsNavigationUI = false;
			}
		}
		void DemoPage_Loaded(object sender, RoutedEventArgs e) {
			DemoTestingHelper.StartTestingIfNeeded(this);
		}
	}

    public class DemoWindow : DXWindow {
        protected DemoMainControl demoMainControl;
        public DemoMainControl DemoMainControl { get { return demoMainControl; } }
        /// <summary>
        /// This is called from the base constructor, so an override runs before the derived class's
        /// constructor body.
        /// </summary>
        protected virtual DemoMainControl CreateDemoMainControl() {
            return new DemoMainControl();
        }
        public DemoWindow() {
            demoMainControl = CreateDemoMainControl();
            this.Loaded += new RoutedEventHandler(DemoWindow_Loaded);
            this.AddChild(demoMainControl);
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            
            MinWidth = 800;
            MinHeight = 600;
            Width = 1024;
            Height = 768;
        }

        void DemoWindow_Loaded(object sender, RoutedEventArgs e) {
            // Runs on each Loaded event, so a window loaded twice gets the suffix twice.
            if(DataHelper.IsCSLanguage)
                Title += " (C# code)";
            else
                Title += " (VB code)";

            DemoTestingHelper.StartTestingIfNeeded(this);
        }
    }
}
