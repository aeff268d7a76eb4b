// Stand-in for the vendor's core WPF helpers: the themed window, layout and visual-tree helpers,
// XAML loading and the licence store. Only the members that the demo library calls.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Core {
	public class DXWindow : Window {
	}
}
namespace DevExpress.Xpf.Core.Native {
	public static class LayoutHelper {
		static DependencyObject GetParent(DependencyObject element) {
			DependencyObject parent = element is Visual ? VisualTreeHelper.GetParent(element) : null;
			return parent ?? LogicalTreeHelper.GetParent(element);
		}
		public static FrameworkElement GetRoot(DependencyObject element) {
			FrameworkElement root = null;
			for(DependencyObject current = element; current != null; current = GetParent(current)) {
				if(current is FrameworkElement)
					root = (FrameworkElement)current;
			}
			return root;
		}
		public static FrameworkElement GetTopLevelVisual(DependencyObject element) {
			FrameworkElement top = null;
			for(DependencyObject current = element; current is Visual; current = VisualTreeHelper.GetParent(current)) {
				if(current is FrameworkElement)
					top = (FrameworkElement)current;
			}
			return top;
		}
		public static bool IsChildElement(DependencyObject root, DependencyObject element) {
			for(DependencyObject current = element; current != null; current = GetParent(current)) {
				if(current == root)
					return true;
			}
			return false;
		}
	}
}
namespace DevExpress.Xpf.Utils.Native {
	/// <summary>
	/// Enumerates root and then its visual descendants, depth first.
	/// </summary>
	public class VisualTreeEnumerator {
		readonly Stack<DependencyObject> stack = new Stack<DependencyObject>();
		public VisualTreeEnumerator(DependencyObject root) {
			stack.Push(root);
		}
		public DependencyObject Current { get; private set; }
		public bool MoveNext() {
			if(stack.Count == 0)
				return false;
			Current = stack.Pop();
			if(Current is Visual) {
				for(int i = VisualTreeHelper.GetChildrenCount(Current) - 1; i >= 0; i--)
					stack.Push(VisualTreeHelper.GetChild(Current, i));
			}
			return true;
		}
	}
}
namespace DevExpress.Utils.Native {
	public static class XamlLoaderHelper<T> {
		public static T LoadFromAssembly(string assemblyName, string path) {
			return (T)Application.LoadComponent(new Uri(string.Format("/{0};component/{1}.xaml", assemblyName, path), UriKind.Relative));
		}
	}
}
namespace DevExpress.Utils {
	/// <summary>
	/// Licence store stand-in: there is no registered serial here, so it always answers with none.
	/// </summary>
	public static class WpfSerialNumberProvider {
		public static string GetSerial() {
			return string.Empty;
		}
	}
}
