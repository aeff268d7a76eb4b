/*
 * Small command objects used as fixture steps. Each one stores a target from its constructor and
 * applies it to the shell in DoAction. The shared base gets the nav bar, main control and bar
 * manager through the fixture, so they are looked up when DoAction runs.
 */
using System;
using DevExpress.Xpf.DemoBase.DemoTesting.UITests;
using DevExpress.Xpf.NavBar;
using DevExpress.Xpf.Bars;
namespace DevExpress.Xpf.DemoBase.DemoTesting {
	public abstract class FixtureActionBase : IAction {
		private readonly BaseDemoTestingFixture fixture;
		protected NavBarControl navBar {
			get { return fixture.NavBar; }
		}
		protected DemoMainControl MainControl {
			get { return fixture.MainControl; }
		}
		protected BarManager BarManager {
			get { return fixture.BarManager; }
		}
		protected FixtureActionBase(BaseDemoTestingFixture fixture) {
			this.fixture = fixture;
		}
		public abstract void DoAction();
	}
	public class SetNavBarActiveGroupAction : FixtureActionBase {
		private readonly NavBarGroup group;
		public SetNavBarActiveGroupAction(BaseDemoTestingFixture fixture, NavBarGroup group)
			: base(fixture) {
			this.group = group;
		}
		public override void DoAction() {
			navBar.ActiveGroup = group;
		}
	}
	public class SetNavBarSelectedItemAction : FixtureActionBase {
		private readonly NavBarItem item;
		/// <summary>
		/// Set to true only when the new item's module type differs from the current one. It is
		/// never reset to false.
		/// </summary>
		public bool IsModuleChanged { get; private set; }
		public SetNavBarSelectedItemAction(BaseDemoTestingFixture fixture, NavBarItem item)
			: base(fixture) {
			this.item = item;
		}
		public override void DoAction() {
			// The comparison runs before the selection changes. Picking an item of the same module
			// type leaves the flag false, so no appear event is awaited.
			if(((DemoDescription)navBar.SelectedItem.Content).Type != ((DemoDescription)item.Content).Type) {
				IsModuleChanged = true;
			}
			// Assigns through the currently active group, so the group-activation step has to run
			// before this one.
			navBar.ActiveGroup.SelectedItem = item;
		}
	}
	public class SwitchThemeAction : FixtureActionBase {
		private readonly string themeName;
		public SwitchThemeAction(BaseDemoTestingFixture fixture, string themeName) : base(fixture) {
			this.themeName = themeName;
		}
		public override void DoAction() {
			// Finds the bar item whose name key equals themeName and clicks it.
			BarManager.Items[themeName].PerformClick();
		}
	}
}
