using System;
using System.Windows.Markup;

namespace DevExpress.Xpf.DemoBase {
	/// <summary>
	/// The hosts a demo is listed for; DemoMainControl lists a demo when its flag for the current
	/// host is set.
	/// </summary>
	[Flags]
	public enum DemoVisibility {
		WindowDemo = 1,
		XBAPDemo = 2,
		All = WindowDemo | XBAPDemo
	}
	public enum OptionsContentLocation {
		Right
	}
	public enum ProductPageMode {
		None,
		StartDemo,
		Loading,
		ResumeDemo
	}
	public enum ProductPageContentMode {
		None,
		Overview,
		HighlightedFeatures,
		Extras,
		AboutProduct
	}
	/// <summary>
	/// Gives the absolute pack Uri of a resource file of this assembly, e.g.
	/// "Images/GroupIcons/NewUpdated.png".
	/// </summary>
	public class DemoBaseResourceExtension : MarkupExtension {
		readonly string path;
		public DemoBaseResourceExtension(string path) {
			this.path = path;
		}
		public override object ProvideValue(IServiceProvider serviceProvider) {
			return new Uri(string.Format("pack://application:,,,/{0};component/{1}", typeof(DemoBaseResourceExtension).Assembly.GetName().Name, path), UriKind.Absolute);
		}
	}
}
