/*
 * Builds a queue of test actions that walks every demo in the navigation bar and checks it.
 * CreateActions first queues a consistency check over all groups and items. It then queues one
 * action that, when it runs, appends per-demo actions: select the item, check its description
 * text, cycle through themes, and switch between the XAML, code and demo tabs. The last appended
 * step returns to the originally selected item. Because those per-demo actions are built inside a
 * queued action, the groups are enumerated only when that action runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.NavBar;

namespace DevExpress.Xpf.DemoBase.DemoTesting {
	public class CheckAllDemosFixture : BaseDemoTestingFixture {
		protected override void CreateActions() {
			base.CreateActions();
			CreateCheckNavBarConsistencyAction();
			// Passed as a delegate, so enumerating groups and items happens when this action runs,
			// not while the queue is being built.
			AddSimpleAction(CreateCheckAllDemosScript);
		}
		void CreateCheckAllDemosScript() {
			foreach (NavBarGroup group in NavBar.Groups)
				CreateCheckDemosInGroupScript(group);
			CreateReturnToSelectedItemActions();
		}
		void CreateCheckDemosInGroupScript(NavBarGroup group) {
			AddSetActiveGroupAction(group);
			foreach (NavBarItem item in group.Items) {
				CreateSetSelectedItemActions(item);
				CreateCheckDemoDescriptionAction(item);
				CreateSwitchAllThemesActions();
				CreateSwitchTabsActions(item);
			}
		}
		/// <summary>
		/// The last switch returns to the default theme, so the following tab checks and the next
		/// demo start in the standard look.
		/// </summary>
		protected virtual void CreateSwitchAllThemesActions() {
			CreateSwitchThemeActions("Azure");
			CreateSwitchThemeActions("Office2007Black");
			CreateSwitchThemeActions("Office2007Silver");
			CreateSwitchThemeActions("Office2007Blue");
			CreateSwitchThemeActions(DemoMainControl.DefaultDemoThemeName);
		}
		void CreateCheckNavBarConsistencyAction() {
			AddSimpleAction(() => {
				foreach (NavBarGroup group in NavBar.Groups) {
					AssertLog.IsNotNull(group.ImageSource, "group icon is null: " + group.Header);
					AssertLog.IsFalse(string.IsNullOrEmpty(group.Header.ToString()), "group content shouldn't be empty");
					// Groups are identified by header text. The New & Updated group must be first
					// and must use the shared standard image. Each of its items must be new or
					// updated and must also appear in another group.
					if (group.Header.ToString() == StandardGroupDescription.NewAndUpdated.Title) {
						AssertLog.AreSame(NavBar.Groups[0], group, "New And Updated demos group should be first");
						AssertLog.AreSame(group.ImageSource, StandardGroupDescription.NewAndUpdated.Image, "wrong New And Updated demos group image");
						foreach (NavBarItem item in group.Items) {
							DemoDescription itemContent = (DemoDescription)item.Content;
							AssertLog.IsTrue(itemContent.IsNew || itemContent.IsUpdated, "New And Updated demos group should contain only new and updated demos");
							NavBarItem duplicatedItem = FindTwinItem(item);
							AssertLog.IsNotNull(duplicatedItem, itemContent.Title + " demo from New And Updated demos group should be duplicated in another group");
						}
					}
					if (group.Header.ToString() == StandardGroupDescription.HighlightedFeatures.Title) {
						// Highlighted Features may sit at index 0 or 1, which leaves room for New
						// & Updated ahead of it.
						AssertLog.IsTrue(NavBar.Groups[0] == group || NavBar.Groups[1] == group, "Highlighted Features demo group should be first of second");
						AssertLog.AreSame(group.ImageSource, StandardGroupDescription.HighlightedFeatures.Image, "wrong Highlighted Features demos group image");
						foreach (NavBarItem item in group.Items) {
							NavBarItem duplicatedItem = FindTwinItem(item);
							AssertLog.IsNotNull(duplicatedItem, "each demo from Highlighted Features demos group should be duplicated in another group");
						}
					}
					// Runs for every item in every group. The image check honours SkipTests, but
					// the title check does not. When a twin exists, both items must agree on
					// IsNew, IsUpdated and Title.
					foreach (NavBarItem item in group.Items) {
						DemoDescription description = (DemoDescription)item.Content;
						if (DemoDescriptionTesting.ShouldTestImageAndDescriptionText(description))
							AssertLog.IsNotNull(item.ImageSource, description.Title + " demo image is null");
						AssertLog.IsFalse(string.IsNullOrEmpty(description.Title), "demo title shouldn't be empty");
						NavBarItem duplicatedItem = FindTwinItem(item);
						if (duplicatedItem != null) {
							AssertLog.AreEqual(description.IsNew, ((DemoDescription)duplicatedItem.Content).IsNew, "duplicated item IsNew mismatch");
							AssertLog.AreEqual(description.IsUpdated, ((DemoDescription)duplicatedItem.Content).IsUpdated, "duplicated item IsUpdated mismatch");
							AssertLog.AreEqual(description.Title, ((DemoDescription)duplicatedItem.Content).Title, "duplicated item Title mismatch");
						}
					}
				}
			});
		}
		/// <summary>
		/// Searches all groups for another item whose description has the same Type. It returns
		/// null when the demo appears only once. A third occurrence fails the log. The break leaves
		/// only the inner loop, so later groups are still scanned, and the first match found stays
		/// the result.
		/// </summary>
		NavBarItem FindTwinItem(NavBarItem originalItem) {
			NavBarItem res = null;
			foreach (NavBarGroup group in NavBar.Groups)
				foreach (NavBarItem item in group.Items)
					if (originalItem != item && ((DemoDescription)originalItem.Content).Type == ((DemoDescription)item.Content).Type) {
						if (res != null) {
							AssertLog.Fail("demo duplicated more than twice in demo module list");
							break;
						}
						res = item;
					}
			return res;
		}
		/// <summary>
		/// When checks apply, the text read from the module's description box must be at least 17
		/// characters long.
		/// </summary>
		void CreateCheckDemoDescriptionAction(NavBarItem item) {
			AddSimpleAction(() => {
				DemoDescription description = (DemoDescription)item.Content;
				if (DemoDescriptionTesting.ShouldTestImageAndDescriptionText(description)) {
					string text = GetTextFromRichTextBox(DemoModule.DescriptionEdit);
					AssertLog.IsTrue(1 <= text.Split('\n').Length, "incorrect description");
					AssertLog.IsTrue(17 <= text.Length, "incorrect description");
				}
			});
		}
		/// <summary>
		/// Each tab click is its own action, followed by a separate check action. The check
		/// therefore runs only after the click action has finished and the fixture has moved on.
		/// Tabs are visited in the order XAML, code, then back to the demo.
		/// </summary>
		void CreateSwitchTabsActions(NavBarItem item) {
			DemoDescription itemContent = (DemoDescription)item.Content;
			AddSimpleAction(() =>
				CommonActions.PerformBarItemClick(MainControl.xamlViewItem));
			AddSimpleAction(() => {
				Assert.AreEqual(Visibility.Visible, MainControl.xamlTextPanel.Visibility);
				string text = GetTextFromRichTextBox(MainControl.xamlText);
				AssertLog.IsTrue(1 < text.Split('\n').Length, "incorrect XAML");
				AssertLog.IsTrue(text.Contains("http://schemas.microsoft.com/winfx/2006/xaml/presentation"), "incorrect XAML");
				// The XAML must declare the module's full type name as its class, for example
				// x:Class="Demos.GridModule".
				AssertLog.IsTrue(text.Contains(string.Format("x:Class=\"{0}\"", DemoModule.GetType().FullName)), "incorrect XAML");
			});
			AddSimpleAction(() =>
				CommonActions.PerformBarItemClick(MainControl.codeViewItem));
			AddSimpleAction(() => {
				Assert.AreEqual(Visibility.Visible, MainControl.codeTextPanel.Visibility);
				string text = GetTextFromRichTextBox(MainControl.codeText);
				AssertLog.IsTrue(1 < text.Split('\n').Length, "incorrect code");
				AssertLog.IsTrue(text.Contains(DemoModule.GetType().Namespace), "incorrect code");
				AssertLog.IsTrue(text.Contains(DemoModule.GetType().Name), "incorrect code");
			});
			AddSimpleAction(() =>
				CommonActions.PerformBarItemClick(MainControl.demoViewItem));
			AddSimpleAction(() =>
				Assert.AreEqual(Visibility.Visible, MainControl.demoPanel.Visibility));
		}
		/// <summary>
		/// Selecting everything makes Selection.Text return the whole document as plain text. As a
		/// side effect, the box's selection changes.
		/// </summary>
		string GetTextFromRichTextBox(RichTextBox richTextBox) {
			richTextBox.SelectAll();
			return richTextBox.Selection.Text;
		}
		void CreateSwitchThemeActions(string themeName) {
			// Waiting for idle after each switch lets the restyled UI settle before the next
			// action runs.
			AddSimpleAction(new SwitchThemeAction(this, themeName).DoAction);
			AddWaitApplicationIdleAction();
		}
   }
}
