/*
 * Hosts one demo module: a content control carrying options content, a description document and
 * demo content, with appear and before-disappear routed events that a host fires through the
 * protected-internal hooks. Template parts for the description editor and demo presenter are
 * picked up in OnApplyTemplate. The description is attached to the editor on Loaded and swapped
 * out on Unloaded. Options content joins the logical tree and gets the module's data context, and
 * theme resources come through ISupportDXThemes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Automation.Peers;
using System.Windows.Documents;
using System.Windows.Markup;
using DevExpress.Utils.Native;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.NavBar;
using DevExpress.Xpf.Utils.Themes;
using DevExpress.Xpf.Utils.Native;
using DevExpress.Utils;

namespace DevExpress.Xpf.DemoBase {
	[ContentProperty("Content")]
	[DefaultProperty("Content")]
	public class DemoModuleControl : ContentControl, ISupportDXThemes {
		public static readonly DependencyProperty OptionsContentProperty;
		public static readonly DependencyProperty OptionsExpandedProperty;
		public static readonly DependencyProperty DemoContentProperty;
		public static readonly DependencyProperty ShowWindowProperty;
		public static readonly DependencyProperty ShowDescriptionProperty;
		public static readonly DependencyProperty OptionsContentLocationProperty;
		public static readonly RoutedEvent ModuleAppearEvent;
		public static readonly RoutedEvent BeforeModuleDisappearEvent;

		/// <summary>
		/// SetTheme invokes this delegate directly, so it has to be assigned before a subclass
		/// calls SetTheme.
		/// </summary>
		internal SetThemeDelegate OnSetThemeName;

		/// <summary>
		/// Runs once per type; the default style key makes the control use the style keyed by its
		/// own type, and the control is made non-focusable.
		/// </summary>
		static DemoModuleControl() {
			Type ownerType = typeof(DemoModuleControl);
			DefaultStyleKeyProperty.OverrideMetadata(ownerType, new FrameworkPropertyMetadata(ownerType));
			FocusableProperty.OverrideMetadata(ownerType, new FrameworkPropertyMetadata(false));
			OptionsContentProperty = DependencyProperty.Register("OptionsContent", typeof(FrameworkElement), ownerType, new FrameworkPropertyMetadata(null, OnOptionsContentChanged));
			OptionsExpandedProperty = DependencyProperty.Register("OptionsExpanded", typeof(bool), ownerType, new FrameworkPropertyMetadata(true));
			DemoContentProperty = DependencyProperty.Register("DemoContent", typeof(DependencyObject), ownerType, new FrameworkPropertyMetadata(null));
			ShowWindowProperty = DependencyProperty.Register("ShowWindow", typeof(bool), ownerType, new PropertyMetadata(false));
			ShowDescriptionProperty = DependencyProperty.Register("ShowDescription", typeof(bool), ownerType, new PropertyMetadata(true));
			OptionsContentLocationProperty = DependencyProperty.Register("OptionsContentLocation", typeof(OptionsContentLocation), ownerType, new PropertyMetadata(OptionsContentLocation.Right));
			// Direct routing means these events are raised only on this control, not on its
			// ancestors.
			ModuleAppearEvent = EventManager.RegisterRoutedEvent("ModuleAppear", RoutingStrategy.Direct, typeof(RoutedEventHandler), ownerType);
			BeforeModuleDisappearEvent = EventManager.RegisterRoutedEvent("BeforeModuleDisappear", RoutingStrategy.Direct, typeof(RoutedEventHandler), ownerType);
		}

		/// <summary>
		/// Walks the visual tree under root and returns the first element whose runtime type equals
		/// tp exactly, so subclasses do not match; it returns null when nothing matches.
		/// </summary>
		public static DependencyObject FindDemoContent(Type tp, DependencyObject root) {
			VisualTreeEnumerator enumerator = new VisualTreeEnumerator(root);
			while(enumerator.MoveNext()) {
				if(enumerator.Current.GetType() == tp) {
					return enumerator.Current;
				}
			}
			return null;
		}

		/// <summary>
		/// The old value leaves the logical tree at once, but the new one is added only when the
		/// control loads, through the static Loaded handler.
		/// </summary>
		public static void OnOptionsContentChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			DemoModuleControl control = ((DemoModuleControl)obj);
			control.Loaded += new RoutedEventHandler(demoModuleControl_Loaded);
			control.RemoveLogicalChild(e.OldValue);
		}

		static void demoModuleControl_Loaded(object sender, RoutedEventArgs e) {
			DemoModuleControl control = (DemoModuleControl)sender;
			if(control.OptionsContent == null)
				return;
			control.AddLogicalChild(control.OptionsContent);
		}

		/// <summary>
		/// The base versions raise the matching routed event, so overrides that skip base leave
		/// ModuleAppear and BeforeModuleDisappear listeners uncalled.
		/// </summary>
		protected internal virtual void OnModuleAppear() {
			RaiseEvent(new RoutedEventArgs() { RoutedEvent = ModuleAppearEvent });
		}
		protected internal virtual void OnBeforeModuleDisappear() {
			RaiseEvent(new RoutedEventArgs() { RoutedEvent = BeforeModuleDisappearEvent });
		}
		protected internal virtual void OnAfterModuleDisappear() {
		}

		public event RoutedEventHandler ModuleAppear {
			add { this.AddHandler(ModuleAppearEvent, value); }
			remove { this.RemoveHandler(ModuleAppearEvent, value); }
		}
		public event RoutedEventHandler BeforeModuleDisappear {
			add { this.AddHandler(BeforeModuleDisappearEvent, value); }
			remove { this.RemoveHandler(BeforeModuleDisappearEvent, value); }
		}


		public DependencyObject DemoContent {
			get { return (DependencyObject)GetValue(DemoContentProperty); }
			set { SetValue(DemoContentProperty, value); }
		}
		public bool OptionsExpanded {
			get { return (bool)GetValue(OptionsExpandedProperty); }
			set { SetValue(OptionsExpandedProperty, value); }
		}
		public FrameworkElement OptionsContent {
			get { return (FrameworkElement)GetValue(OptionsContentProperty); }
			set { SetValue(OptionsContentProperty, value); }
		}
		public bool ShowWindow {
			get { return (bool)GetValue(ShowWindowProperty); }
			set { SetValue(ShowWindowProperty, value); }
		}
		public bool ShowDescription {
			get { return (bool)GetValue(ShowDescriptionProperty); }
			set { SetValue(ShowDescriptionProperty, value); }
		}
		public OptionsContentLocation OptionsContentLocation {
			get { return (OptionsContentLocation)GetValue(OptionsContentLocationProperty); }
			set { SetValue(OptionsContentLocationProperty, value); }
		}

		public DemoModuleControl() {
			Unloaded += new RoutedEventHandler(OnUnloaded);
			Loaded += new RoutedEventHandler(OnLoaded);
		}
		/// <summary>
		/// Needs both the template part and a Description; otherwise the editor keeps whatever
		/// document it had.
		/// </summary>
		void OnLoaded(object sender, RoutedEventArgs e) {
			if(DescriptionEdit != null && Description != null) {
				DescriptionEdit.Document = Description;
			}
		}
		/// <summary>
		/// Swapping in a new empty FlowDocument detaches Description from the editor, so the same
		/// document can be assigned again on the next Loaded.
		/// </summary>
		void OnUnloaded(object sender, RoutedEventArgs e) {
			if(DescriptionEdit != null)
				DescriptionEdit.Document = new FlowDocument();
		}
		/// <summary>
		/// Plain CLR properties: Description is not bindable, and the two template parts are filled
		/// only in OnApplyTemplate.
		/// </summary>
		public FlowDocument Description { get; set; }
		protected internal RichTextBox DescriptionEdit { get; set; }
		internal ContentControl DemoContentPresenter { get; set; }

		protected override AutomationPeer OnCreateAutomationPeer() {
			return new DemoModuleControlAutomationPeer(this);
		}
		protected void SetTheme(string themeName) {
			OnSetThemeName(themeName);
		}
		/// <summary>
		/// Options content gets its data context before the parts are looked up; a missing part
		/// leaves its property null, while a part of another type makes the cast throw.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			UpdateOptionsContentDataContext(GetModuleDataContext());
			DescriptionEdit = (RichTextBox)GetTemplateChild("PART_Description");
			DemoContentPresenter = (ContentControl)GetTemplateChild("PART_DemoContentPresenter");
		}
		public void UpdateOptionsContentDataContext(object dataContext) {
			if(OptionsContent != null)
				OptionsContent.DataContext = dataContext;
		}
		/// <summary>
		/// By default the control itself is the data context, so options content can bind straight
		/// to module properties.
		/// </summary>
		protected virtual object GetModuleDataContext() {
			return this;
		}
		public virtual bool DisableThemes { get { return false; } }
		protected internal virtual bool CanLeave() {
			return true;
		}
		protected internal virtual void Clear() {
		}
		protected internal virtual bool IsOptionsEnabled { get { return false; } }
		protected internal virtual void ShowOptions() {
		}
		/// <summary>
		/// Names the container after the theme and loads its resources from the core library
		/// assembly at Themes/StandardControlStyles plus the theme name, so Azure gives
		/// Themes/StandardControlStylesAzure.
		/// </summary>
		protected ResourceContainer CreateStandardControlsResourceContainer(string themeName) {
			return new ResourceContainer() {
				Name = themeName,
				TargetType = typeof(DemoMainControl),
				Resources = XamlLoaderHelper<ResourceDictionary>.LoadFromAssembly("DevExpress.Xpf.Core.v10.1", "Themes/StandardControlStyles" + themeName)
			};
		}
		/// <summary>
		/// Builds a fresh list on each call and leaves filling it to PopulateResourceContainerList,
		/// which subclasses override to add themes.
		/// </summary>
		protected virtual ICollection<ResourceContainer> GetThemeResourcesCore() {
			List<ResourceContainer> resourceList = new List<ResourceContainer>();
			PopulateResourceContainerList(resourceList);
			return resourceList;
		}
		ICollection<ResourceContainer> ISupportDXThemes.GetThemeResources() {
			return GetThemeResourcesCore();
		}
		protected virtual void PopulateResourceContainerList(List<ResourceContainer> list) {
			list.Add(CreateStandardControlsResourceContainer("Azure"));
		}
		internal delegate void SetThemeDelegate(string themeName);
	}
	/// <summary>
	/// Automation peer that keeps a typed reference to its owning module control.
	/// </summary>
	public class DemoModuleControlAutomationPeer : UIElementAutomationPeer {
		DemoModuleControl demoModuleControl;
		public DemoModuleControl DemoModuleControl { get { return demoModuleControl; } }
		public DemoModuleControlAutomationPeer(DemoModuleControl moduleControl) : base(moduleControl) {
			demoModuleControl = moduleControl;
		}
	}
}
