// Stand-in for the vendor's theme engine: theme resource containers, the inherited ThemeName
// attached property that merges a theme's resources into each element that supports themes,
// and colour schemes merged from a dictionary file.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using DevExpress.Utils.Native;
using DevExpress.Xpf.Utils.Themes;

namespace DevExpress.Xpf.Utils.Themes {
	public interface ISupportDXThemes {
		ICollection<ResourceContainer> GetThemeResources();
	}
	/// <summary>
	/// The resources of one theme: given directly, or loaded from RelativePath (without ".xaml")
	/// in TargetType's assembly.
	/// </summary>
	public class ResourceContainer {
		public string Name { get; set; }
		public Type TargetType { get; set; }
		public string RelativePath { get; set; }
		public ResourceDictionary Resources { get; set; }
		internal ResourceDictionary GetResources() {
			return Resources ?? XamlLoaderHelper<ResourceDictionary>.LoadFromAssembly(TargetType.Assembly.GetName().Name, RelativePath);
		}
	}
}
namespace DevExpress.Xpf.Themes {
	public static class ThemeManager {
		public static readonly DependencyProperty ThemeNameProperty = DependencyProperty.RegisterAttached("ThemeName", typeof(string), typeof(ThemeManager),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, OnThemeNameChanged));
		static readonly DependencyProperty ThemeResourcesProperty = DependencyProperty.RegisterAttached("ThemeResources", typeof(ResourceDictionary), typeof(ThemeManager));
		static readonly DependencyProperty ColorSchemeProperty = DependencyProperty.RegisterAttached("ColorScheme", typeof(ResourceDictionary), typeof(ThemeManager));

		public static string GetThemeName(DependencyObject element) {
			return (string)element.GetValue(ThemeNameProperty);
		}
		public static void SetThemeName(DependencyObject element, string value) {
			element.SetValue(ThemeNameProperty, value);
		}
		/// <summary>
		/// Merges the dictionary at uri into target's resources in place of the scheme merged
		/// before; null removes the scheme.
		/// </summary>
		public static void SetColorScheme(DependencyObject target, Uri uri) {
			ApplyColorScheme(target, uri == null ? null : new ResourceDictionary() { Source = uri });
		}
		internal static ResourceDictionary GetColorScheme(DependencyObject target) {
			return (ResourceDictionary)target.GetValue(ColorSchemeProperty);
		}
		internal static void ApplyColorScheme(DependencyObject target, ResourceDictionary scheme) {
			Replace(target as FrameworkElement, ColorSchemeProperty, scheme, false);
		}
		static void OnThemeNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			ISupportDXThemes themed = d as ISupportDXThemes;
			if(themed == null)
				return;
			ResourceDictionary resources = null;
			foreach(ResourceContainer container in themed.GetThemeResources()) {
				if(container.Name == (string)e.NewValue)
					resources = container.GetResources();
			}
			Replace(d as FrameworkElement, ThemeResourcesProperty, resources, true);
		}
		/// <summary>
		/// Theme resources go first and a colour scheme last, so the scheme overrides the theme.
		/// </summary>
		static void Replace(FrameworkElement element, DependencyProperty slot, ResourceDictionary dictionary, bool first) {
			if(element == null)
				return;
			Collection<ResourceDictionary> merged = element.Resources.MergedDictionaries;
			ResourceDictionary previous = (ResourceDictionary)element.GetValue(slot);
			if(previous != null)
				merged.Remove(previous);
			if(dictionary != null) {
				if(first)
					merged.Insert(0, dictionary);
				else
					merged.Add(dictionary);
			}
			element.SetValue(slot, dictionary);
		}
	}
}
