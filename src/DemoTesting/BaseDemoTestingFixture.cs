/*
 * Base fixture that drives the demo shell by registering steps with AddSimpleAction and
 * AddEventAction instead of acting directly. At startup it skips the product page intro.
 * Subclasses then load modules by activating a nav bar group and selecting an item. Before each
 * selection change, references from the module being left can be kept as weak references in
 * refTable. When testing finishes, a garbage collection runs, and every tracked module that still
 * has a live target is reported as a leak through AssertLog.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpf.NavBar;
using DevExpress.Xpf.DemoBase.TestUtils;
using DevExpress.Xpf.Bars;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows;
namespace DevExpress.Xpf.DemoBase.DemoTesting {
	public abstract class BaseDemoTestingFixture : BaseTestingFixture {
		public DemoModuleControl DemoModule { get { return MainControl.DemoModule; } }
		protected internal DemoMainControl MainControl {
			get {
				// In a browser-hosted app the root element is cast to DemoPage; otherwise it is
				// cast to DemoWindow.
				if(!BrowserInteropHelper.IsBrowserHosted) {
					return GetWindowMainControl();
				} else {
					return ((DemoPage) RootElementInstance).DemoMainControl;
				}
			}
		}
		DemoMainControl GetWindowMainControl() {
			return ((DemoWindow) RootElementInstance).DemoMainControl;
		}
		protected internal NavBarControl NavBar { get { return MainControl.demoNavBar; } }
		protected internal BarManager BarManager { get { return MainControl.DemoBarManager; } }
		/// <summary>
		/// Keyed by the nav bar item that was selected when references were collected. A later
		/// collection for the same item replaces its list.
		/// </summary>
		Dictionary<NavBarItem, List<WeakReference>> refTable = new Dictionary<NavBarItem, List<WeakReference>>();
		protected BaseDemoTestingFixture() { }
		protected override void CreateActions() {
			CreateStartupActions();
		}
		/// <summary>
		/// Waits for the intro to complete, ticks skip-animation, clicks start, waits for the page
		/// to disappear, then sets skip-animation back to false.
		/// </summary>
		void CreateStartupActions() {
			AddEventAction(ProductPage.IntroCompletedEvent, MainControl.ProductPageControl, null);
			AddSimpleAction(() => {
				UIAutomationActions.ToggleButton(MainControl.ProductPageControl.skipAnimationCheck);
			});
			AddSimpleAction(() => {
					UIAutomationActions.ClickButton(MainControl.ProductPageControl.startButton);
			});
			AddEventAction(ProductPage.DisappearEvent, MainControl.ProductPageControl, null);
			AddSimpleAction(() => { DemoInfo.Current.SetSkipAnimation(false); });
		}
		protected void AddLoadModuleActions(Type moduleType) {
			NavBarItem item = FindItemByModuleType(moduleType);
			AddSetActiveGroupAction(item.Group);
			CreateSetSelectedItemActions(item);
		}
		NavBarItem FindItemByModuleType(Type moduleType) {
			foreach(NavBarGroup group in NavBar.Groups) {
				foreach(NavBarItem item in group.Items) {
					if(((DemoDescription)item.Content).Type == moduleType)
						return item;
				}
			}
			// When no group holds an item for the type, the failure is reported with the module's
			// short name.
			Assert.Fail("demo not found: " + moduleType.Name);
			return null;
		}
		protected void AddSetActiveGroupAction(NavBarGroup group) {
			AddSimpleAction(new SetNavBarActiveGroupAction(this, group).DoAction);
		}
		protected virtual void CreateSetSelectedItemActions(NavBarItem item) {
			// This step is registered before the selection step, so the weak references point into
			// the module that is about to be replaced.
			AddCollectReferencesAction();
			SetNavBarSelectedItemAction setNavBarItemAction = new SetNavBarSelectedItemAction(this, item);
			AddSimpleAction(setNavBarItemAction.DoAction);
			AddDemoModuleAppearAction(setNavBarItemAction);
		}
		protected virtual void AddDemoModuleAppearAction(SetNavBarSelectedItemAction setNavBarSelectedItemAction) {
			// The lambda reads IsModuleChanged when the condition is evaluated. The appear event
			// is therefore awaited only if DoAction actually switched to a different module type.
			AddEventAction(DemoTransferControlNew.AppearEvent, MainControl.DemoPanel, null,
				new Condition(() => { return setNavBarSelectedItemAction.IsModuleChanged; }));
		}
		protected void CreateReturnToSelectedItemActions() {
			AddSetActiveGroupAction(NavBar.ActiveGroup);
			CreateSetSelectedItemActions(NavBar.SelectedItem);
		}
		protected override void BeforeFinishTesting() {
			base.BeforeFinishTesting();
			DoCheckMemoryLeaks();
		}
		/// <summary>
		/// Subclasses return true for module types to track. The default tracks none, so refTable
		/// stays empty and no leaks are reported.
		/// </summary>
		protected virtual bool CheckMemoryLeaks(Type moduleType) {
			return false;
		}
		void AddCollectReferencesAction() {
			AddSimpleAction(delegate() {
				if(!CheckMemoryLeaks(GetModuleType(NavBar.SelectedItem))) return;
				List<WeakReference> list = new List<WeakReference>();
				refTable[NavBar.SelectedItem] = list;
				MemoryLeaksHelper.CollectReferences(DemoModule, list);
			});
		}
		void DoCheckMemoryLeaks() {
			List<Type> failedModules = new List<Type>();
			// Collects first so that only objects still strongly reachable keep their weak
			// reference targets non-null.
			MemoryLeaksHelper.GarbageCollect();
			foreach(KeyValuePair<NavBarItem, List<WeakReference>> pair in refTable) {
				Type moduleType = GetModuleType(pair.Key);
				// One live target is enough to flag the module. The break keeps one item from
				// adding its type more than once.
				foreach(WeakReference item in pair.Value) {
					if(item.Target != null) {
						failedModules.Add(moduleType);
						break;
					}
				}
			}
			foreach(Type moduleType in failedModules) {
				AssertLog.Fail(moduleType.FullName + " module: memory leaks");
			}
		}
		Type GetModuleType(NavBarItem navBarItem) {
			return ((DemoDescription)navBarItem.Content).Type;
		}
	}
}
