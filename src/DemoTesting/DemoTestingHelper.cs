using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls.Primitives;
using DevExpress.DemoBase.DemoTesting;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Utils.Native;

namespace DevExpress.Xpf.DemoBase.DemoTesting {
	/// <summary>
	/// Starts a fixture once, when the program was started with the argument "test": the test
	/// service at ServiceHelper.ServiceUri names the fixture type and receives the results.
	/// </summary>
	public static class DemoTestingHelper {
		static bool started;
		public static void StartTestingIfNeeded(FrameworkElement rootElement) {
			if(started || Array.IndexOf(Environment.GetCommandLineArgs(), "test", 1) < 0)
				return;
			started = true;
			IDemoTestService service = new ChannelFactory<IDemoTestService>(ServiceHelper.GetBinding(), new EndpointAddress(ServiceHelper.ServiceUri)).CreateChannel();
			try {
				CreateFixture(service.GetFixtureTypeName()).Start(rootElement, service);
			} catch(Exception e) {
				service.ReportError(e.ToString());
				service.ReportTestingComplete();
				Application.Current.Shutdown();
			}
		}
		/// <summary>
		/// Looks in the entry assembly, then in this one, for a fixture with that full or short name.
		/// </summary>
		static BaseTestingFixture CreateFixture(string typeName) {
			foreach(Assembly assembly in new Assembly[] { Assembly.GetEntryAssembly(), typeof(BaseTestingFixture).Assembly }) {
				if(assembly == null)
					continue;
				foreach(Type type in assembly.GetTypes()) {
					if((type.FullName == typeName || type.Name == typeName) && typeof(BaseTestingFixture).IsAssignableFrom(type) && !type.IsAbstract)
						return (BaseTestingFixture)Activator.CreateInstance(type);
				}
			}
			throw new ArgumentException("Testing fixture not found: " + typeName);
		}
	}
	public static class CommonActions {
		public static void PerformBarItemClick(BarItem item) {
			item.PerformClick();
		}
	}
}
namespace DevExpress.Xpf.DemoBase.DemoTesting.UITests {
	public interface IAction {
		void DoAction();
	}
}
namespace DevExpress.Xpf.DemoBase.TestUtils {
	/// <summary>
	/// Acts on controls through their automation peers, as a screen reader or UI test would.
	/// </summary>
	public static class UIAutomationActions {
		public static void ToggleButton(ToggleButton button) {
			((IToggleProvider)UIElementAutomationPeer.CreatePeerForElement(button).GetPattern(PatternInterface.Toggle)).Toggle();
		}
		public static void ClickButton(ButtonBase button) {
			((IInvokeProvider)UIElementAutomationPeer.CreatePeerForElement(button).GetPattern(PatternInterface.Invoke)).Invoke();
		}
	}
	public static class MemoryLeaksHelper {
		/// <summary>
		/// Adds weak references to element and each of its visual descendants.
		/// </summary>
		public static void CollectReferences(DependencyObject element, List<WeakReference> references) {
			VisualTreeEnumerator enumerator = new VisualTreeEnumerator(element);
			while(enumerator.MoveNext())
				references.Add(new WeakReference(enumerator.Current));
		}
		public static void GarbageCollect() {
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}
	}
}
