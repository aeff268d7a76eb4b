using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Windows.Threading;
using DevExpress.Xpf.DemoBase;
using System.Windows.Interop;
using DevExpress.Xpf.Core.Native;

namespace DevExpress.Xpf.DemoBase {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
	public class ProductPage : UserControl, System.Windows.Markup.IComponentConnector {
		public static readonly DependencyProperty ContentModeProperty = DependencyProperty.Register("ContentMode", typeof(ProductPageContentMode), typeof(ProductPage), new FrameworkPropertyMetadata(ProductPageContentMode.None, OnContentModePropertyChanged));
		public static readonly DependencyProperty ModeProperty = DependencyProperty.Register("Mode", typeof(ProductPageMode), typeof(ProductPage), new FrameworkPropertyMetadata(ProductPageMode.None, OnProductPageModeChanged));
		protected static void OnProductPageModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((ProductPage)d).OnModeChanged();
		}
		protected static void OnContentModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((ProductPage)d).OnContentModeChanged(e);
		}
		public static readonly RoutedEvent StartDemoEvent = EventManager.RegisterRoutedEvent("StartDemo",
			RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(ProductPage));
		public static readonly RoutedEvent DisappearEvent = EventManager.RegisterRoutedEvent("Disappear",
			RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(ProductPage));
		public static readonly RoutedEvent IntroCompletedEvent = EventManager.RegisterRoutedEvent("IntroCompleted",
			RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(ProductPage));
		System.ComponentModel.EventHandlerList events;
		public ProductPage() {
			this.InitializeComponent();
			Loaded += new RoutedEventHandler(OnLoaded);
		}
		bool loaded;
		protected virtual void OnLoaded(object sender, RoutedEventArgs e) {
			if(loaded)
				return;
			loaded = true;
			if(DemoInfo.Current.GetSkipAnimation()) {
				Visibility = Visibility.Hidden; 
				return;
			}
			SubscribeTopElementEvents();
			StartIntro();
		}
		protected virtual void SubscribeTopElementEvents() {
			FrameworkElement topElement = LayoutHelper.GetTopLevelVisual(this);
			topElement.PreviewKeyDown += new KeyEventHandler(OnTopElementPreviewKeyDown);
		}
		#region DependencyProperties
		public ProductPageContentMode ContentMode {
			get { return (ProductPageContentMode)GetValue(ContentModeProperty); }
			set { SetValue(ContentModeProperty, value); }
		}
		public ProductPageMode Mode {
			get { return (ProductPageMode)GetValue(ModeProperty); }
			set { SetValue(ModeProperty, value); }
		}
		#endregion
		protected override void OnInitialized(EventArgs e) {
			base.OnInitialized(e);
			overviewContent.Content = DemoInfo.Current.OverviewContent;
			highlightedFeaturesContent.Content = DemoInfo.Current.HighlightedFeaturesContent;
			extrasContent.Content = DemoInfo.Current.ExtrasContent;
			aboutProductContent.Content = new AboutPage();
			ContentMode = ProductPageContentMode.HighlightedFeatures;
			if(System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
				skipAnimationCheck.Visibility = Visibility.Collapsed;
			else
				skipAnimationCheck.IsChecked = DemoInfo.Current.GetSkipAnimation();
			Mode = ProductPageMode.StartDemo;
		}
		protected System.ComponentModel.EventHandlerList Events {
			get {
				if(events == null)
					events = new System.ComponentModel.EventHandlerList();
				return events;
			}
		}
		protected virtual void RaiseDisappear() {
			RaiseEvent(new RoutedEventArgs(DisappearEvent));
		}
		protected virtual void RaiseIntroCompleted() {
			RaiseEvent(new RoutedEventArgs(IntroCompletedEvent));
		}
		protected virtual void RaiseStartDemo() {
			RaiseEvent(new RoutedEventArgs(StartDemoEvent));
		}
		public event RoutedEventHandler Disappear {
			add { AddHandler(DisappearEvent, value); }
			remove { RemoveHandler(DisappearEvent, value); }
		}
		public event RoutedEventHandler IntroCompleted {
			add { AddHandler(IntroCompletedEvent, value); }
			remove { RemoveHandler(IntroCompletedEvent, value); }
		}
		public event RoutedEventHandler StartDemo {
			add { AddHandler(StartDemoEvent, value); }
			remove { RemoveHandler(StartDemoEvent, value); }
		}
		private void OnIntroStoryboardCompleted(object sender, EventArgs e) {
			this.Background = new SolidColorBrush(Colors.Transparent);
			RaiseIntroCompleted();
		}
		private delegate void DelayDelegate();
		private void OnStartButtonClick(object sender, RoutedEventArgs e) {
			if(Mode == ProductPageMode.StartDemo)
				Mode = ProductPageMode.Loading;
			this.Dispatcher.BeginInvoke(new DelayDelegate(RaiseStartDemo), System.Windows.Threading.DispatcherPriority.Render, new object[] { });
		}
		public void Hide() {
			Storyboard hideContentPopupFinalSb = this.Resources["HideContentPopupFinal"] as Storyboard;
			hideContentPopupFinalSb.Begin(this);
		}
		public void Show() {
			this.Visibility = Visibility.Visible;
			Mode = ProductPageMode.ResumeDemo;
			Storyboard showStartPageSb = this.Resources["ShowStartPage"] as Storyboard;
			showStartPageSb.Begin(this);
		}
		private void OnHideContentPopupFinal(object sender, EventArgs e) {
			Storyboard hideStartPageSb = this.Resources["HideStartPage"] as Storyboard;
			hideStartPageSb.Begin(this);
		}
		private void OnHideStartPageCompleted(object sender, EventArgs e) {
			RaiseDisappear();
			this.Visibility = Visibility.Hidden;
		}
		private void OnHideMenuPanelCompleted(object sender, EventArgs e) {
		}
		#region Intro
		protected virtual void StartIntro() {
			Storyboard introSb = this.FindResource("Intro") as Storyboard;
			introSb.Begin();
		}
		protected virtual void SkipIntro() {
			Storyboard introSb = this.FindResource("Intro") as Storyboard;
			introSb.SkipToFill();
		}
		#endregion
		protected virtual void HideContentPopup() {
			Storyboard hideContentPopupSb = this.FindResource("HideContentPopup") as Storyboard;
			hideContentPopupSb.Begin(this);
		}
		protected virtual void ShowContentPopup() {
			Storyboard showContentPopupSb = this.FindResource("ShowContentPopup") as Storyboard;
			showContentPopupSb.Begin(this);
		}
		protected ProductPageContentMode NextContentMode {
			get {
				return nextContentMode;
			}
			set {
				if(NextContentMode == value)
					return;
				nextContentMode = value;
				HideContentPopup();
			}
		}
		private void overviewButton_Click(object sender, RoutedEventArgs e) {
			NextContentMode = ProductPageContentMode.Overview;
		}
		ProductPageContentMode nextContentMode;
		private void featuresButton_Click(object sender, RoutedEventArgs e) {
			NextContentMode = ProductPageContentMode.HighlightedFeatures;
		}
		private void extrasButton_Click(object sender, RoutedEventArgs e) {
			NextContentMode = ProductPageContentMode.Extras;
		}
		private void aboutButton_Click(object sender, RoutedEventArgs e) {
			NextContentMode = ProductPageContentMode.AboutProduct;
		}
		private void OnHideContentPopupCompleted(object sender, EventArgs e) {
			ContentMode = NextContentMode;
			this.Dispatcher.BeginInvoke(new DelayDelegate(ShowContentPopup), System.Windows.Threading.DispatcherPriority.Render, new object[] { });
		}
		#region ContentMode
		protected void SetOverviewContentVisibility(Visibility visibility) {
			overviewTitleImage.Visibility = visibility;
			overviewContent.Visibility = visibility;
		}
		protected void SetHighlightedFeaturesContentVisibility(Visibility visibility) {
			highlightedFeaturesTitleImage.Visibility = visibility;
			highlightedFeaturesContent.Visibility = visibility;
		}
		protected void SetExtrasContentVisibility(Visibility visibility) {
			extrasTitleImage.Visibility = visibility;
			extrasContent.Visibility = visibility;
		}
		protected void SetAboutProductContentVisibility(Visibility visibility) {
			aboutProductTitleImage.Visibility = visibility;
			aboutProductContent.Visibility = visibility;
		}
		protected void HideAllContent() {
			SetOverviewContentVisibility(Visibility.Collapsed);
			SetHighlightedFeaturesContentVisibility(Visibility.Collapsed);
			SetExtrasContentVisibility(Visibility.Collapsed);
			SetAboutProductContentVisibility(Visibility.Collapsed);
		}
		protected virtual void OnContentModeChanged(DependencyPropertyChangedEventArgs e) {
			HideAllContent();
			if(ContentMode == ProductPageContentMode.Overview) {
				SetOverviewContentVisibility(Visibility.Visible);
				contentBeak.Margin = new Thickness(0, 161, 0, 0);
				return;
			}
			if(ContentMode == ProductPageContentMode.HighlightedFeatures) {
				SetHighlightedFeaturesContentVisibility(Visibility.Visible);
				contentBeak.Margin = new Thickness(0, 161, 0, 0);
				return;
			}
			if(ContentMode == ProductPageContentMode.Extras) {
				SetExtrasContentVisibility(Visibility.Visible);
				Grid.SetRow(contentBeak, 2);
				contentBeak.Margin = new Thickness(0, 265, 0, 0);
				return;
			}
			if(ContentMode == ProductPageContentMode.AboutProduct) {
				SetAboutProductContentVisibility(Visibility.Visible);
				contentBeak.Margin = new Thickness(0, 213, 0, 0);
				return;
			}
		}
		#endregion
		#region DemoButton
		protected void HideAllDemoButtonImages() {
			startButtonImage.Visibility = System.Windows.Visibility.Collapsed;
			resumeButtonImage.Visibility = System.Windows.Visibility.Collapsed;
			loadingButtonImage.Visibility = System.Windows.Visibility.Collapsed;
		}
		protected virtual void OnModeChanged() {
			HideAllDemoButtonImages();
			if(Mode == ProductPageMode.StartDemo)
				startButtonImage.Visibility = Visibility.Visible;
			if(Mode == ProductPageMode.Loading)
				loadingButtonImage.Visibility = Visibility.Visible;
			if(Mode == ProductPageMode.ResumeDemo)
				resumeButtonImage.Visibility = Visibility.Visible;
		}
		#endregion
		private void OnShowStartPageCompleted(object sender, EventArgs e) {
			backBorder.Opacity = 0d;
		}
		protected virtual void OnTopElementPreviewKeyDown(object sender, KeyEventArgs e) {
			if(e.Key == Key.Escape)
				if(Mode == ProductPageMode.StartDemo)
					SkipIntro();
				else
					if(Mode == ProductPageMode.ResumeDemo)
						RaiseStartDemo();
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void InitializeComponent() {
			if(_contentLoaded)
				return;
			_contentLoaded = true;
			System.Uri resourceLocater = new System.Uri("/DevExpress.Xpf.DemoBase.v10.1;component/controls/productpage.xaml", System.UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
			switch(connectionId) {
			case 1:
				this.productPage = ((DevExpress.Xpf.DemoBase.ProductPage)(target));
				break;
			case 2:
				((System.Windows.Media.Animation.Storyboard)(target)).Completed += new System.EventHandler(this.OnHideContentPopupCompleted);
				break;
			case 3:
				((System.Windows.Media.Animation.Storyboard)(target)).Completed += new System.EventHandler(this.OnHideContentPopupFinal);
				break;
			case 4:
				((System.Windows.Media.Animation.Storyboard)(target)).Completed += new System.EventHandler(this.OnIntroStoryboardCompleted);
				break;
			case 5:
				((System.Windows.Media.Animation.Storyboard)(target)).Completed += new System.EventHandler(this.OnShowStartPageCompleted);
				break;
			case 6:
				((System.Windows.Media.Animation.Storyboard)(target)).Completed += new System.EventHandler(this.OnHideStartPageCompleted);
				break;
			case 7:
				((System.Windows.Media.Animation.Storyboard)(target)).Completed += new System.EventHandler(this.OnHideMenuPanelCompleted);
				break;
			case 8:
				this.LayoutRoot = ((System.Windows.Controls.Grid)(target));
				break;
			case 9:
				this.backBorder = ((System.Windows.Controls.Border)(target));
				break;
			case 10:
				this.left_side = ((System.Windows.Controls.Grid)(target));
				break;
			case 11:
				this.header = ((System.Windows.Controls.StackPanel)(target));
				break;
			case 12:
				this.separator = ((System.Windows.Controls.Grid)(target));
				break;
			case 13:
				this.menu = ((System.Windows.Controls.StackPanel)(target));
				break;
			case 14:
				this.featuresButton = ((System.Windows.Controls.Button)(target));
				this.featuresButton.Click += new System.Windows.RoutedEventHandler(this.featuresButton_Click);
				break;
			case 15:
				this.aboutButton = ((System.Windows.Controls.Button)(target));
				this.aboutButton.Click += new System.Windows.RoutedEventHandler(this.aboutButton_Click);
				break;
			case 16:
				this.footer = ((System.Windows.Controls.StackPanel)(target));
				break;
			case 17:
				this.separator_invert = ((System.Windows.Controls.Grid)(target));
				break;
			case 18:
				this.startButton = ((System.Windows.Controls.Button)(target));
				this.startButton.Click += new System.Windows.RoutedEventHandler(this.OnStartButtonClick);
				break;
			case 19:
				this.startButtonImage = ((System.Windows.Controls.Image)(target));
				break;
			case 20:
				this.resumeButtonImage = ((System.Windows.Controls.Image)(target));
				break;
			case 21:
				this.loadingButtonImage = ((System.Windows.Controls.Image)(target));
				break;
			case 22:
				this.right_side = ((System.Windows.Controls.Grid)(target));
				break;
			case 23:
				this.skipAnimationCheck = ((System.Windows.Controls.CheckBox)(target));
				this.skipAnimationCheck.Checked += new System.Windows.RoutedEventHandler(this.CheckBox_Checked);
				this.skipAnimationCheck.Unchecked += new System.Windows.RoutedEventHandler(this.CheckBox_Unchecked);
				break;
			case 24:
				this.content_container = ((System.Windows.Controls.Grid)(target));
				break;
			case 25:
				this.content_popup = ((System.Windows.Controls.Grid)(target));
				break;
			case 26:
				this.content_area = ((System.Windows.Controls.Border)(target));
				break;
			case 27:
				this.overviewTitleImage = ((System.Windows.Controls.Image)(target));
				break;
			case 28:
				this.highlightedFeaturesTitleImage = ((System.Windows.Controls.Image)(target));
				break;
			case 29:
				this.extrasTitleImage = ((System.Windows.Controls.Image)(target));
				break;
			case 30:
				this.aboutProductTitleImage = ((System.Windows.Controls.Image)(target));
				break;
			case 31:
				this.contentScrollViewer = ((System.Windows.Controls.ScrollViewer)(target));
				break;
			case 32:
				this.overviewContent = ((System.Windows.Controls.ContentPresenter)(target));
				break;
			case 33:
				this.highlightedFeaturesContent = ((System.Windows.Controls.ContentPresenter)(target));
				break;
			case 34:
				this.extrasContent = ((System.Windows.Controls.ContentPresenter)(target));
				break;
			case 35:
				this.aboutProductContent = ((System.Windows.Controls.ContentPresenter)(target));
				break;
			case 36:
				this.contentBeak = ((System.Windows.Controls.Grid)(target));
				break;
			case 37:
				this.grid = ((System.Windows.Controls.Grid)(target));
				break;
			case 38:
				this.image = ((System.Windows.Controls.Image)(target));
				break;
			case 39:
				this.image1 = ((System.Windows.Controls.Image)(target));
				break;
			default:
				this._contentLoaded = true;
				break;
			}
		}
		internal System.Windows.Controls.Grid LayoutRoot;
		internal System.Windows.Controls.Border backBorder;
		internal System.Windows.Controls.Grid left_side;
		internal System.Windows.Controls.StackPanel header;
		internal System.Windows.Controls.Grid separator;
		internal System.Windows.Controls.StackPanel menu;
		internal System.Windows.Controls.Button featuresButton;
		internal System.Windows.Controls.Button aboutButton;
		internal System.Windows.Controls.StackPanel footer;
		internal System.Windows.Controls.Grid separator_invert;
		internal System.Windows.Controls.Button startButton;
		internal System.Windows.Controls.Image startButtonImage;
		internal System.Windows.Controls.Image resumeButtonImage;
		internal System.Windows.Controls.Image loadingButtonImage;
		internal System.Windows.Controls.Grid right_side;
		internal System.Windows.Controls.CheckBox skipAnimationCheck;
		internal System.Windows.Controls.Grid content_container;
		internal System.Windows.Controls.Grid content_popup;
		internal System.Windows.Controls.Border content_area;
		internal System.Windows.Controls.Image overviewTitleImage;
		internal System.Windows.Controls.Image highlightedFeaturesTitleImage;
		internal System.Windows.Controls.Image extrasTitleImage;
		internal System.Windows.Controls.Image aboutProductTitleImage;
		internal System.Windows.Controls.ScrollViewer contentScrollViewer;
		internal System.Windows.Controls.ContentPresenter overviewContent;
		internal System.Windows.Controls.ContentPresenter highlightedFeaturesContent;
		internal System.Windows.Controls.ContentPresenter extrasContent;
		internal System.Windows.Controls.ContentPresenter aboutProductContent;
		internal System.Windows.Controls.Grid contentBeak;
		internal System.Windows.Controls.Grid grid;
		internal System.Windows.Controls.Image image;
		internal System.Windows.Controls.Image image1;
		private bool _contentLoaded;
		internal DevExpress.Xpf.DemoBase.ProductPage productPage;
		private void CheckBox_Checked(object sender, RoutedEventArgs e) {
			DemoInfo.Current.SetSkipAnimation(true);
		}
		private void CheckBox_Unchecked(object sender, RoutedEventArgs e) {
			DemoInfo.Current.SetSkipAnimation(false);
		}
	}
}
