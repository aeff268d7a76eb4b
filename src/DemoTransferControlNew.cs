/*
 * Hosts demo modules and swaps them with optional storyboards. MakeDisappear plays
 * DisappearAnimation on the template's content presenter; when it completes, Content is cleared
 * and Disappear is raised. MakeAppear sets the new content and, for an element that has not loaded
 * yet, waits for Loaded. It then raises BeginAppear, starts AppearAnimation at Render priority,
 * and raises Appear when that storyboard completes. With no content or no storyboard, the events
 * fire at once.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Windows.Threading;

namespace DevExpress.Xpf.DemoBase {
	public class DemoTransferControlNew : ContentControl {
		public static readonly DependencyProperty AppearAnimationProperty;
		public static readonly DependencyProperty DisappearAnimationProperty;
		public static readonly RoutedEvent AppearEvent;
		public static readonly RoutedEvent DisappearEvent;
		public static readonly RoutedEvent BeginAppearEvent;
		private EventHandlerList events;
		/// <summary>
		/// Registers the two storyboard properties with change callbacks that attach Completed
		/// handlers. Overriding the default style key makes the control use a theme style keyed by
		/// this type.
		/// </summary>
		static DemoTransferControlNew() {
			Type ownerType = typeof(DemoTransferControlNew);
			AppearAnimationProperty = DependencyProperty.Register("AppearAnimation", typeof(Storyboard), ownerType,
				new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnAppearAnimationPropertyChanged)));
			DisappearAnimationProperty = DependencyProperty.Register("DisappearAnimation", typeof(Storyboard), ownerType,
				new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnDisappearAnimationPropertyChanged)));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(ownerType, 
				new FrameworkPropertyMetadata(ownerType));
			AppearEvent = EventManager.RegisterRoutedEvent("Appear", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(ProductPageMode));
			DisappearEvent = EventManager.RegisterRoutedEvent("Disappear", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(ProductPageMode));
			BeginAppearEvent = EventManager.RegisterRoutedEvent("BeginAppear", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(ProductPageMode));
		}
		protected static void OnAppearAnimationPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((DemoTransferControlNew)d).OnAppearAnimationChanged(e);
		}
		protected static void OnDisappearAnimationPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((DemoTransferControlNew)d).OnDisappearAnimationChanged(e);
		}
		protected EventHandlerList Events {
			get {
				if(events == null)
					events = new EventHandlerList();
				return events;
			}
		}
		/// <summary>
		/// Moves the Completed handler from the old storyboard to the new one, so only the current
		/// storyboard raises Appear.
		/// </summary>
		protected virtual void OnAppearAnimationChanged(DependencyPropertyChangedEventArgs e) {
			Storyboard oldStoryboard = (Storyboard)e.OldValue;
			Storyboard newStoryboard = (Storyboard)e.NewValue;
			if(oldStoryboard == newStoryboard)
				return;
			if(oldStoryboard != null)
				oldStoryboard.Completed -= OnAppearAnimationCompleted;
			if(newStoryboard != null)
				newStoryboard.Completed += OnAppearAnimationCompleted;
		}
		protected virtual void OnDisappearAnimationChanged(DependencyPropertyChangedEventArgs e) {
			Storyboard oldStoryboard = (Storyboard)e.OldValue;
			Storyboard newStoryboard = (Storyboard)e.NewValue;
			if(oldStoryboard == newStoryboard)
				return;
			if(oldStoryboard != null)
				oldStoryboard.Completed -= OnDisappearAnimationCompleted;
			if(newStoryboard != null)
				newStoryboard.Completed += OnDisappearAnimationCompleted;
		}
		protected virtual void OnAppearAnimationCompleted(object sender, EventArgs e) {
			RaiseOnAppear();
		}
		protected virtual void OnDisappearAnimationCompleted(object sender, EventArgs e) {
			// Content is cleared before Disappear is raised, so handlers already see an empty
			// control.
			Content = null;
			RaiseOnDisappear();
		}
		public Storyboard AppearAnimation {
			get { return (Storyboard)GetValue(AppearAnimationProperty); }
			set { SetValue(AppearAnimationProperty, value); }
		}
		public Storyboard DisappearAnimation {
			get { return (Storyboard)GetValue(DisappearAnimationProperty); }
			set { SetValue(DisappearAnimationProperty, value); }
		}
		public event RoutedEventHandler BeginAppear {
			add { AddHandler(BeginAppearEvent, value); }
			remove { RemoveHandler(BeginAppearEvent, value); }
		}
		public event RoutedEventHandler Appear {
			add { AddHandler(AppearEvent, value); }
			remove { RemoveHandler(AppearEvent, value); }
		}
		public event RoutedEventHandler Disappear {
			add { AddHandler(DisappearEvent, value); }
			remove { RemoveHandler(DisappearEvent, value); }
		}
		protected void RaiseOnBeginAppear()
		{
			RaiseEvent(new RoutedEventArgs(BeginAppearEvent));
		}
		protected void RaiseOnAppear()
		{
			RaiseEvent(new RoutedEventArgs(AppearEvent));
		}
		protected void RaiseOnDisappear()
		{
			RaiseEvent(new RoutedEventArgs(DisappearEvent));
		}
		public void MakeDisappear() {
			// Nothing to animate, so the control clears and signals completion right away.
			if (Content == null || DisappearAnimation == null) {
				Content = null;
				RaiseOnDisappear();
				return;
			}
			// The content presenter is the storyboard's containing object. It is null until
			// OnApplyTemplate has run.
			DisappearAnimation.Begin(ContentPresenter);
		}
		public void MakeAppear(object newModule) {
			Content = newModule;
			if (Content == null || AppearAnimation == null) {
				RaiseOnBeginAppear();
				RaiseOnAppear();
				return;
			}
			FrameworkElement newFrameworkModule = newModule as FrameworkElement;
			// An element that has not loaded has no visual tree to animate yet, so the Loaded
			// handler continues the sequence. The handler stays attached, so it runs again if that
			// element reloads.
			if (newFrameworkModule != null && !newFrameworkModule.IsLoaded) {
				newFrameworkModule.Loaded += OnNewModuleLoaded;
				return;
			}
			BeginAppearAnimation();
		}
		void BeginAppearAnimationCore() {
			AppearAnimation.Begin(ContentPresenter);
		}
		void BeginAppearAnimation() {
			RaiseOnBeginAppear();
			// BeginAppear is raised first. The storyboard itself starts in a later dispatcher pass
			// at Render priority.
			Dispatcher.BeginInvoke(new DelayDelegate(BeginAppearAnimationCore), DispatcherPriority.Render);
		}
		private object LastLoadedModule { get; set; }
		/// <summary>
		/// Compares Content, not the sender, with the last module seen here. A new module queues
		/// the appear animation, while a repeat load of the same module only raises BeginAppear.
		/// For example, module A loads and is animated, and LastLoadedModule becomes A. If A
		/// reloads while still shown, it is not animated again.
		/// </summary>
		void OnNewModuleLoaded(object sender, RoutedEventArgs e) {
			if (LastLoadedModule != Content) {
				Dispatcher.BeginInvoke(new DelayDelegate(BeginAppearAnimation), DispatcherPriority.Render);
			} else RaiseOnBeginAppear();
			LastLoadedModule = Content;
		}
		protected ContentPresenter ContentPresenter { get; set; }
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			// The cast throws if the template part is not a ContentPresenter. A missing part
			// leaves the property null.
			ContentPresenter = (ContentPresenter)GetTemplateChild("PART_ContentPresenter");
		}
		private delegate void DelayDelegate();
	}
}
