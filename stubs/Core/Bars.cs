// Stand-in for the vendor's bars: a BarManager that shows its bars above its content, and bar
// items (buttons, check items, drop-down sub items) shown through their links.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace DevExpress.Xpf.Bars {
	public class ItemClickEventArgs : EventArgs {
		public ItemClickEventArgs(BarItem item) {
			Item = item;
		}
		public BarItem Item { get; private set; }
	}
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class BarManager : ContentControl {
		static BarManager() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(BarManager), new FrameworkPropertyMetadata(typeof(BarManager)));
		}
		public BarItemCollection Items { get; } = new BarItemCollection();
		public ObservableCollection<Bar> Bars { get; } = new ObservableCollection<Bar>();
	}
	public class BarItemCollection : ObservableCollection<BarItem> {
		public BarItem this[string name] {
			get {
				foreach(BarItem item in this) {
					if(item.Name == name)
						return item;
				}
				return null;
			}
		}
	}
	[ContentProperty("ItemLinks")]
	public class Bar {
		public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
	}
	public class BarItemLinkCollection : ObservableCollection<BarItemLink> {
		/// <summary>
		/// Makes the item's link and adds it.
		/// </summary>
		public void Add(BarItem item) {
			Add(item.CreateLink());
		}
		protected override void InsertItem(int index, BarItemLink link) {
			link.Owner = this;
			link.Item.Links.Add(link);
			base.InsertItem(index, link);
		}
	}
	/// <summary>
	/// A link shows its item in a bar or a drop-down; in XAML the item is the link's content.
	/// </summary>
	[ContentProperty("Item")]
	public class BarItemLink {
		public BarItem Item { get; set; }
		internal BarItemLinkCollection Owner { get; set; }
	}
	public class BarCheckItemLink : BarItemLink {
	}
	public class BarSubItemLink : BarItemLink {
	}
	/// <summary>
	/// An item is the command of its links' buttons: executing it performs a click.
	/// </summary>
	public abstract class BarItem : FrameworkContentElement, ICommand {
		public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(BarItem));
		public static readonly DependencyProperty GlyphProperty = DependencyProperty.Register("Glyph", typeof(ImageSource), typeof(BarItem));
		public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible", typeof(bool), typeof(BarItem), new PropertyMetadata(true));
		internal List<BarItemLink> Links { get; } = new List<BarItemLink>();
		public object Content {
			get { return GetValue(ContentProperty); }
			set { SetValue(ContentProperty, value); }
		}
		public ImageSource Glyph {
			get { return (ImageSource)GetValue(GlyphProperty); }
			set { SetValue(GlyphProperty, value); }
		}
		public bool IsVisible {
			get { return (bool)GetValue(IsVisibleProperty); }
			set { SetValue(IsVisibleProperty, value); }
		}
		public event ItemClickEventHandler ItemClick;
		internal virtual BarItemLink CreateLink() {
			return new BarItemLink() { Item = this };
		}
		public virtual void PerformClick() {
			if(ItemClick != null)
				ItemClick(this, new ItemClickEventArgs(this));
		}
		event EventHandler ICommand.CanExecuteChanged { add { } remove { } }
		bool ICommand.CanExecute(object parameter) {
			return true;
		}
		void ICommand.Execute(object parameter) {
			PerformClick();
		}
	}
	public class BarButtonItem : BarItem {
	}
	/// <summary>
	/// Check items that share a GroupIndex (0 or more) within one link collection are exclusive:
	/// checking one unchecks the others, and a click checks it. Without a group a click toggles it.
	/// </summary>
	public class BarCheckItem : BarItem {
		public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool?), typeof(BarCheckItem),
			new PropertyMetadata(false, (d, e) => ((BarCheckItem)d).OnIsCheckedChanged()));
		public bool? IsChecked {
			get { return (bool?)GetValue(IsCheckedProperty); }
			set { SetValue(IsCheckedProperty, value); }
		}
		public int GroupIndex { get; set; } = -1;
		public event ItemClickEventHandler CheckedChanged;
		internal override BarItemLink CreateLink() {
			return new BarCheckItemLink() { Item = this };
		}
		public override void PerformClick() {
			IsChecked = GroupIndex >= 0 || IsChecked != true;
			base.PerformClick();
		}
		void OnIsCheckedChanged() {
			if(IsChecked == true && GroupIndex >= 0) {
				foreach(BarItemLink link in Links) {
					foreach(BarItemLink sibling in link.Owner) {
						BarCheckItem other = sibling.Item as BarCheckItem;
						if(other != null && other != this && other.GroupIndex == GroupIndex)
							other.IsChecked = false;
					}
				}
			}
			if(CheckedChanged != null)
				CheckedChanged(this, new ItemClickEventArgs(this));
		}
	}
	[ContentProperty("ItemLinks")]
	public class BarSubItem : BarItem {
		public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
		internal override BarItemLink CreateLink() {
			return new BarSubItemLink() { Item = this };
		}
	}
}
