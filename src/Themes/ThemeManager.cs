using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.DemoBase.Themes.DemoThemeInitializer;

namespace DevExpress.Xpf.DemoBase.Themes.DemoThemeInitializer {
	public class ThemeGroup {
		public string Name { get; set; }
		public List<string> Themes { get; set; }
	}
}
namespace DevExpress.Xpf.DemoBase.Themes {
	/// <summary>
	/// The themes this library ships in its Themes folder, and the theme of the whole application.
	/// </summary>
	public static class ThemeManager {
		static string applicationThemeName;
		public static List<ThemeGroup> GetThemesList() {
			return new List<ThemeGroup>() {
				new ThemeGroup() { Name = "Azure", Themes = new List<string>() { "Azure" } },
				new ThemeGroup() { Name = "Office2007", Themes = new List<string>() { "Office2007Black", "Office2007Blue", "Office2007Silver" } }
			};
		}
		/// <summary>
		/// Setting it gives every window of the application the theme, so each element there that
		/// supports themes takes that theme's resources.
		/// </summary>
		public static string ApplicationThemeName {
			get { return applicationThemeName; }
			set {
				applicationThemeName = value;
				if(Application.Current == null)
					return;
				foreach(Window window in Application.Current.Windows)
					DevExpress.Xpf.Themes.ThemeManager.SetThemeName(window, value);
			}
		}
	}
}
