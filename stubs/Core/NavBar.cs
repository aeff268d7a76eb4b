// Stand-in for the vendor's navigation bar: groups of items built from a (grouped) collection
// view, one selected item, and a cancellable selecting event before the selected event.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace DevExpress.Xpf.NavBar {
	public class NavBarItemSelectingEventArgs : EventArgs {
		public NavBarItem Item { get; internal set; }
		public bool Cancel { get; set; }
	}
	public class NavBarItemSelectedEventArgs : EventArgs {
		public NavBarItem Item { get; internal set; }
	}
	public delegate void NavBarItemSelectingEventHandler(object sender, NavBarItemSelectingEventArgs e);
	public delegate void NavBarItemSelectedEventHandler(object sender, NavBarItemSelectedEventArgs e);

	/// <summary>
	/// Each group of the ItemsSource's view becomes a NavBarGroup (its DataContext the group's
	/// name object) and each of its items a NavBarItem (Content and DataContext the data item);
	/// GroupStyle and ItemStyle give them their Header and ImageSource.
	/// </summary>
	public class NavBarControl : Control {
		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(NavBarControl),
			new PropertyMetadata(null, (d, e) => ((NavBarControl)d).PopulateGroups()));
		public static readonly DependencyProperty ActiveGroupProperty = DependencyProperty.Register("ActiveGroup", typeof(NavBarGroup), typeof(NavBarControl));
		public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(NavBarItem), typeof(NavBarControl));
		public static readonly DependencyProperty GroupStyleProperty = DependencyProperty.Register("GroupStyle", typeof(Style), typeof(NavBarControl));
		public static readonly DependencyProperty ItemStyleProperty = DependencyProperty.Register("ItemStyle", typeof(Style), typeof(NavBarControl));
		static NavBarControl() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(NavBarControl), new FrameworkPropertyMetadata(typeof(NavBarControl)));
		}
		public ObservableCollection<NavBarGroup> Groups { get; } = new ObservableCollection<NavBarGroup>();
		public IEnumerable ItemsSource {
			get { return (IEnumerable)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}
		public NavBarGroup ActiveGroup {
			get { return (NavBarGroup)GetValue(ActiveGroupProperty); }
			set { SetValue(ActiveGroupProperty, value); }
		}
		public NavBarItem SelectedItem {
			get { return (NavBarItem)GetValue(SelectedItemProperty); }
			private set { SetValue(SelectedItemProperty, value); }
		}
		public Style GroupStyle {
			get { return (Style)GetValue(GroupStyleProperty); }
			set { SetValue(GroupStyleProperty, value); }
		}
		public Style ItemStyle {
			get { return (Style)GetValue(ItemStyleProperty); }
			set { SetValue(ItemStyleProperty, value); }
		}
		public event NavBarItemSelectingEventHandler ItemSelecting;
		public event NavBarItemSelectedEventHandler ItemSelected;

		void PopulateGroups() {
			Groups.Clear();
			ICollectionView view = ItemsSource == null ? null : CollectionViewSource.GetDefaultView(ItemsSource);
			if(view != null && view.Groups != null) {
				foreach(CollectionViewGroup viewGroup in view.Groups)
					AddGroup(viewGroup.Name, viewGroup.Items);
			} else if(view != null) {
				AddGroup(null, view);
			}
			ActiveGroup = Groups.Count > 0 ? Groups[0] : null;
		}
		void AddGroup(object data, IEnumerable items) {
			NavBarGroup group = new NavBarGroup() { DataContext = data, Style = GroupStyle, NavBar = this };
			foreach(object item in items)
				group.Items.Add(new NavBarItem() { DataContext = item, Content = item, Style = ItemStyle, Group = group });
			Groups.Add(group);
		}
		/// <summary>
		/// Returns false when a selecting handler cancels; otherwise the item becomes the only
		/// selected one of the bar and its group the active one.
		/// </summary>
		internal bool Select(NavBarGroup group, NavBarItem item) {
			if(item == SelectedItem)
				return true;
			NavBarItemSelectingEventArgs selecting = new NavBarItemSelectingEventArgs() { Item = item };
			if(ItemSelecting != null)
				ItemSelecting(this, selecting);
			if(selecting.Cancel)
				return false;
			SelectedItem = item;
			foreach(NavBarGroup other in Groups) {
				if(other != group)
					other.SelectedItem = null;
			}
			ActiveGroup = group;
			if(ItemSelected != null)
				ItemSelected(this, new NavBarItemSelectedEventArgs() { Item = item });
			return true;
		}
	}
	public class NavBarGroup : FrameworkContentElement {
		public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(NavBarGroup));
		public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(System.Windows.Media.ImageSource), typeof(NavBarGroup));
		public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(NavBarItem), typeof(NavBarGroup),
			new PropertyMetadata(null, (d, e) => ((NavBarGroup)d).OnSelectedItemChanged((NavBarItem)e.OldValue, (NavBarItem)e.NewValue)));
		internal NavBarControl NavBar { get; set; }
		public ObservableCollection<NavBarItem> Items { get; } = new ObservableCollection<NavBarItem>();
		public object Header {
			get { return GetValue(HeaderProperty); }
			set { SetValue(HeaderProperty, value); }
		}
		public System.Windows.Media.ImageSource ImageSource {
			get { return (System.Windows.Media.ImageSource)GetValue(ImageSourceProperty); }
			set { SetValue(ImageSourceProperty, value); }
		}
		public NavBarItem SelectedItem {
			get { return (NavBarItem)GetValue(SelectedItemProperty); }
			set { SetValue(SelectedItemProperty, value); }
		}
		public int SelectedItemIndex {
			get { return Items.IndexOf(SelectedItem); }
			set { SelectedItem = value < 0 ? null : Items[value]; }
		}
		void OnSelectedItemChanged(NavBarItem oldItem, NavBarItem newItem) {
			if(newItem != null && NavBar != null && !NavBar.Select(this, newItem)) {
				SelectedItem = oldItem;
				return;
			}
			if(oldItem != null)
				oldItem.IsSelected = false;
			if(newItem != null)
				newItem.IsSelected = true;
		}
	}
	/// <summary>
	/// Its own command: executing it selects it in its group.
	/// </summary>
	public class NavBarItem : FrameworkContentElement, ICommand {
		public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(NavBarItem));
		public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(System.Windows.Media.ImageSource), typeof(NavBarItem));
		public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(NavBarItem));
		public object Content {
			get { return GetValue(ContentProperty); }
			set { SetValue(ContentProperty, value); }
		}
		public System.Windows.Media.ImageSource ImageSource {
			get { return (System.Windows.Media.ImageSource)GetValue(ImageSourceProperty); }
			set { SetValue(ImageSourceProperty, value); }
		}
		public bool IsSelected {
			get { return (bool)GetValue(IsSelectedProperty); }
			internal set { SetValue(IsSelectedProperty, value); }
		}
		public NavBarGroup Group { get; internal set; }
		event EventHandler ICommand.CanExecuteChanged { add { } remove { } }
		bool ICommand.CanExecute(object parameter) {
			return true;
		}
		void ICommand.Execute(object parameter) {
			Group.SelectedItem = this;
		}
	}
}
