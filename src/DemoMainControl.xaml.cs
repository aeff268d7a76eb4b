/*
 * Hosts the demo shell: a navigation bar listing demo descriptions, a transfer panel that shows
 * one demo module at a time, theme menus, and XAML and code viewers. The constructor loads the
 * demo list and the per-module documents from resource dictionaries, then filters and groups the
 * list. Selecting a nav bar item calls SetModule, which records ModuleType and makes the panel
 * disappear. The panel's Disappear event queues DelayLoadModule, which builds the new module and
 * asks the panel to show it. Its Appear event then re-enables input. ModuleType is the state
 * shared between SetModule, DelayLoadModule and the code viewers, and a module can switch the
 * application theme through OnModuleSetTheme.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using DevExpress.Xpf.Themes;
using DevExpress.Xpf.Utils.Themes;
using DevExpress.Xpf.NavBar;
using System.Windows.Data;
using System.Diagnostics;
using System.Windows.Media.Animation;
using DevExpress.Xpf.DemoBase.Helpers;
using System.IO;
using DevExpress.Xpf.Core.ThemeWheel;
using DevExpress.Xpf.Core.Native;
using DevExpress.Utils;
using System.Windows.Threading;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.DemoBase.Themes.DemoThemeInitializer;
using DevExpress.Xpf.Core;
using System.ComponentModel;
using System.Windows.Interop;
using System.Security;
using System.Security.Permissions;

namespace DevExpress.Xpf.DemoBase {
	public partial class DemoMainControl : UserControl, ISupportDXThemes {
		/// <summary>
		/// InitializeThemes compares the default name with each theme name after its spaces are
		/// removed. The theme wheel menu item is enabled only when the active theme equals
		/// ThemeWheelSupportedThemeName.
		/// </summary>
		public static string DefaultDemoThemeName = "Office2007Black";
		public static string ThemeWheelSupportedThemeName = "Office2007Blue";

		public static readonly DependencyProperty ProductPageProperty = DependencyProperty.Register("ProdutcPage", typeof(FrameworkElement), typeof(DemoMainControl));


		/// <summary>
		/// Registered in the static constructor, so it is set before any instance constructor
		/// assigns DemoInfo.
		/// </summary>
		public static readonly DependencyProperty DemoInfoProperty;
		
		
		/// <summary>
		/// The change callback moves the theme-name subscription from the old module to the new
		/// one.
		/// </summary>
		public static readonly DependencyProperty DemoModuleProperty =
			DependencyProperty.Register("DemoModule", typeof(DemoModuleControl), typeof(DemoMainControl),
			   new PropertyMetadata(new PropertyChangedCallback(OnDemoModulePropertyChanged)));

	    public static readonly DependencyProperty FullWindowModeProperty = DependencyProperty.Register("FullWindowMode", typeof(bool), typeof(DemoMainControl),
	        new PropertyMetadata(false));

	    public static readonly DependencyProperty NavBarMaxWidthProperty = DependencyProperty.Register("NavBarMaxWidth", typeof(double), typeof(DemoMainControl),
	        new PropertyMetadata(200.0));

        /// <summary>
        /// The default is read from BrowserInteropHelper once, when the property is registered.
        /// </summary>
        public static readonly DependencyProperty IsBrowserHostedProperty = DependencyProperty.Register("IsBrowserHosted", typeof(bool), typeof(DemoMainControl), new PropertyMetadata(BrowserInteropHelper.IsBrowserHosted));

		static DemoMainControl() {
			DemoInfoProperty = DependencyProperty.Register("DemoInfo", typeof(DemoInfo), typeof(DemoMainControl));
			// Overrides bitmap scaling for this control type so scaled images render at high
			// quality.
			RenderOptions.BitmapScalingModeProperty.OverrideMetadata(typeof(DemoMainControl), new FrameworkPropertyMetadata(BitmapScalingMode.HighQuality));
		}

		const string DemoListName = "DemoList";
		/// <summary>
		/// Stays null when the description dictionary has no DemoList entry; every later use checks
		/// for null.
		/// </summary>
		ICollectionView demoList = null;
		const string NavBarGroupPropertyPath = "Group";

		/// <summary>
		/// Chosen once in the constructor; in the browser it is a singleton whose Show does
		/// nothing.
		/// </summary>
		IThemeWheelDialog themeWheelDialog;

		protected static void OnDemoModulePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			(d as DemoMainControl).OnDemoModuleChanged(e);
		}

		public DemoMainControl() {
			DemoInfo = DemoInfo.Current;
			InitializeComponent();
			this.Loaded += new RoutedEventHandler(OnLoaded);
			// Keyed by module Type; DelayLoadModule looks up each module's description here.
			demoDocumentsDictionary = new ResourceDictionary { Source = DataHelper.GetDemoFileUri("/Descriptions/DemoDocuments.xaml") };
			ResourceDictionary demoListDictionary = new ResourceDictionary { Source = DataHelper.GetDemoFileUri("/Descriptions/DemoDescription.xaml") };
			if(demoListDictionary.Contains(DemoListName)) {
				demoList = new ListCollectionView(demoListDictionary[DemoListName] as System.Collections.IList);
			}
            if (demoList != null)
            {
                this.demoList.Filter = DemoFilter;
                demoList.GroupDescriptions.Add(new PropertyGroupDescription(NavBarGroupPropertyPath));
            }

		    themeWheelDialog = BrowserInteropHelper.IsBrowserHosted ? ThemeWheelDialogInXBAP.Instance : new ThemeWheelDialogInWindow(this);

			
            // These three panel events drive a module swap: BeginAppear fades out the loading
            // screen, Disappear loads the next module, and Appear finishes the swap.
            DemoPanel.Appear += new RoutedEventHandler(OnDemoModuleAppear);
		    DemoPanel.Disappear += OnDemoModuleDisappear;
		    DemoPanel.BeginAppear += OnDemoModuleBeginAppear;

            ProductPageControl.StartDemo += new RoutedEventHandler(ProductPageControl_StartDemo);
			ProductPageControl.IntroCompleted += new RoutedEventHandler(ProductPageControl_IntroCompleted);
			ProductPageControl.Disappear += new RoutedEventHandler(ProductPageControl_Disappear);
            // The glyph file name ends in CS or VB, matching the language of the code the viewer
            // will show.
            this.codeViewItem.Glyph = DataHelper.GetDemoBaseImage(String.Format("Images/ToolbarIcons/Code{0}.png", DataHelper.IsCSLanguage ? "CS" : "VB"));
		}
        public bool IsBrowserHosted
        {
            get { return (bool)GetValue(IsBrowserHostedProperty); }
            set { SetValue(IsBrowserHostedProperty, value); }
        }

        public double NavBarMaxWidth
        {
            get { return (double)GetValue(NavBarMaxWidthProperty); }
            set { SetValue(NavBarMaxWidthProperty, value); }
        }

        /// <summary>
        /// Keeps a description only when its Visibility flags share a bit with the current host.
        /// For example, a demo flagged only XBAPDemo is hidden when the shell runs in a window.
        /// </summary>
        private bool DemoFilter(object obj)
        {
            DemoDescription desc = (DemoDescription)obj;
            DemoVisibility value = BrowserInteropHelper.IsBrowserHosted ? DemoVisibility.XBAPDemo : DemoVisibility.WindowDemo;
            return (desc.Visibility & value) > 0;
        }

		public FrameworkElement ProductPage {
			get { return (FrameworkElement)GetValue(ProductPageProperty); }
			set { SetValue(ProductPageProperty, value); }
		}

        public bool FullWindowMode {
            get { return (bool)GetValue(FullWindowModeProperty); }
            set { SetValue(FullWindowModeProperty, value); }
        }

		public DemoInfo DemoInfo {
			get { return (DemoInfo)GetValue(DemoInfoProperty); }
			set { SetValue(DemoInfoProperty, value); }
		}

		public DemoModuleControl DemoModule {
			get { return (DemoModuleControl)GetValue(DemoModuleProperty); }
			set { SetValue(DemoModuleProperty, value); }
		}

		public NavBarControl DemoNavBar {
			get { return demoNavBar; }
		}

		public BarManager DemoBarManager {
			get { return demoBarManager; }
		}

		public DemoTransferControlNew DemoPanel {
			get { return demoPanel; }
		}

		public event EventHandler StartDemo;
		/// <summary>
		/// Demand throws when the permission is not held; any exception is reported as false.
		/// </summary>
		bool IsPermissionGranted(CodeAccessPermission requestedPermission) {
			try {
				requestedPermission.Demand();
				return true;
			} catch {
				return false;
			}
		}
		/// <summary>
		/// Each theme name maps to the folder Themes/&lt;name&gt;, resolved relative to this
		/// control type.
		/// </summary>
		protected virtual ICollection<ResourceContainer> GetThemeResourcesCore() {
			return new List<ResourceContainer>() {
				CreateResourceContainer("Azure"),
				CreateResourceContainer("Office2007Black"),	CreateResourceContainer("Office2007Blue"),CreateResourceContainer("Office2007Silver")
			};
		}
		ICollection<ResourceContainer> ISupportDXThemes.GetThemeResources() {
			return GetThemeResourcesCore();
		}
		protected ResourceContainer CreateResourceContainer(string themeName) {
            return new ResourceContainer {
				Name = themeName,
				TargetType = typeof(DemoMainControl),
				RelativePath = String.Format("Themes/{0}", themeName)
			};
		}
		/// <summary>
		/// Does nothing while the product page is already visible.
		/// </summary>
		public void ShowAbout() {
			if(ProductPageControl.IsVisible)
				return;
			ProductPageControl.Show();
		} 
        
		void OnAboutHidden(object sender, RoutedEventArgs e) {
			this.RemoveLogicalChild(sender);
		}

		void DoDispatcherEvents() {
			DispatcherHelper.DoEvents();
		}
        /// <summary>
        /// Set by SetModule before the old module leaves, and read later by DelayLoadModule and the
        /// code viewers. It names the most recently requested module, which may not be on screen
        /// yet.
        /// </summary>
        Type ModuleType{ get; set;}
        /// <summary>
        /// Runs at Render priority, so the new module is constructed only after the panel has
        /// finished disappearing and rendering has been processed.
        /// </summary>
        void OnDemoModuleDisappear(object sender, RoutedEventArgs e) {
            Dispatcher.BeginInvoke(new DelayDelegate(DelayLoadModule), DispatcherPriority.Render);
        }

        /// <summary>
        /// Restores the input that SetModule disabled, and hides any visible product page after the
        /// next render.
        /// </summary>
        void OnDemoModuleAppear(object sender, RoutedEventArgs e) {
            IsHitTestVisible = true;
            DemoModule.OnModuleAppear();
            if (ProductPageControl.IsVisible)
                Dispatcher.BeginInvoke(new DelayDelegate(HideProductPage), DispatcherPriority.Render);
        }

        private void HideProductPage() {
            ProductPageControl.Hide();
        }

        void OnDemoModuleBeginAppear(object sender, RoutedEventArgs e) {
            Storyboard hideLoadingStoryboard = (Storyboard)Resources["HideLoadingStoryboard"];
            hideLoadingStoryboard.Begin(loadScreen);
        }

        /// <summary>
        /// Turns off hit testing for the whole swap so no clicks reach a half-replaced module.
        /// Outside the browser it pumps pending dispatcher work so that state takes effect first.
        /// Design mode, or asking for the type already shown, returns at once and restores hit
        /// testing. The loading storyboard runs only when a previous module exists, so the first
        /// load shows no loading view. The new module is created later, in DelayLoadModule.
        /// </summary>
        public void SetModule(Type moduleType, string title) {
            this.IsHitTestVisible = false;
            if(!BrowserInteropHelper.IsBrowserHosted)
                DoDispatcherEvents();
            DemoModuleControl prevModule = (DemoModuleControl)this.DemoPanel.Content;

            if(DesignerProperties.GetIsInDesignMode(this) || (prevModule != null && moduleType == prevModule.GetType())) {
                IsHitTestVisible = true;
                return;
            }
           ModuleType = moduleType;
            if(null != prevModule) {
                Storyboard viewLoadingStoryboard = (Storyboard)Resources["ViewLoadingStoryboard"];
                viewLoadingStoryboard.Begin(loadScreen);
            }
            DemoModuleControl module = this.DemoModule;
            if (module != null)
                module.OnBeforeModuleDisappear();
            // The before and after notifications bracket MakeDisappear on the module that is
            // leaving.
            DemoPanel.MakeDisappear();
            if (module != null) {
                module.OnAfterModuleDisappear();
            }
        }
        

        /// <summary>
        /// Unhooks and clears the outgoing module. The incoming one is subscribed so it can change
        /// the application theme through OnModuleSetTheme.
        /// </summary>
        protected virtual void OnDemoModuleChanged(DependencyPropertyChangedEventArgs e) {
			DemoModuleControl oldModule = e.OldValue as DemoModuleControl;
			if(oldModule != null) {
				oldModule.OnSetThemeName -= OnModuleSetTheme;
				oldModule.Clear();
			}
			DemoModuleControl newModule = e.NewValue as DemoModuleControl;
			if(newModule != null) {
				newModule.OnSetThemeName += OnModuleSetTheme;
			}
		}
        /// <summary>
        /// Requires ModuleType to have a parameterless constructor. Width, Height and Margin are
        /// reset so the module sizes to the panel instead of to its own declared values.
        /// </summary>
        void DelayLoadModule() {
            DemoModuleControl module = (DemoModuleControl)Activator.CreateInstance(ModuleType);
            if (module == null) return;
            this.optionsItem.IsVisible = module.IsOptionsEnabled;
            module.ClearValue(FrameworkElement.WidthProperty);
            module.ClearValue(FrameworkElement.HeightProperty);
            module.SetValue(FrameworkElement.MarginProperty, DependencyProperty.UnsetValue);
            // The ResourceDictionary indexer gives null for a missing key, so a module with no
            // document gets a null Description.
            module.Description = (FlowDocument)demoDocumentsDictionary[ModuleType];
            // Assigning DemoModule raises OnDemoModuleChanged. The theme and right-to-left updates
            // below read the new module and the selected description, so they must come after this
            // line.
            DemoModule = module;
            UpdateThemesVisibility();
            UpdateRightToLeftIsEnabled();

            ShowPreview();
            try {
                // Clearing both viewers makes the code viewer reload for the new type, because its
                // handler loads only into an empty document. Exceptions from clearing are ignored.
                xamlText.Document.Blocks.Clear();
                codeText.Document.Blocks.Clear();
            } catch { }
            // Leads to BeginAppear and then Appear, which ends the swap begun in SetModule.
            DemoPanel.MakeAppear(DemoModule);
        }

        ResourceDictionary demoDocumentsDictionary = null;
        
        /// <summary>
        /// Switches the view back to the running demo after a module change.
        /// </summary>
        private void ShowPreview() {
            this.demoViewItem.IsChecked = true;
        }

		private void UpdateThemesVisibility() {
			this.themeSubItem.IsVisible = !DemoModule.DisableThemes;
		}
		void UpdateRightToLeftIsEnabled() {
			// Requires a selected nav bar item whose Content is a DemoDescription.
			rtlItem.IsEnabled = ((DemoDescription)DemoNavBar.SelectedItem.Content).SupportsRightToLeft;
		}

		/// <summary>
		/// Loads the XAML or code text by the module type's Name, turns each tab into four spaces,
		/// and fills one highlighted paragraph using XAML, C# or VB colouring. The page width is
		/// then set to 8 units per character of the longest segment between carriage returns, so
		/// lines are not wrapped.
		/// </summary>
		void SetTextToCodeTextBox(RichTextBox codeText, Type moduleType, bool isXAML) {
			string code;
			if(isXAML) {
				code = DataHelper.GetXamlText(moduleType.Name);
			} else {
				code = DataHelper.GetCodeText(moduleType.Name);
			}
			code = code.Replace("\t", "    ");
			codeText.Document.Blocks.Clear();
			Paragraph par = new Paragraph();
			DevExpress.Xpf.Core.Native.CodeBlockPresenter presenter;
			if(isXAML) {
				presenter = new DevExpress.Xpf.Core.Native.CodeBlockPresenter(CodeLanguage.XAML);
			} else {
				if(DataHelper.IsCSLanguage) {
					presenter = new DevExpress.Xpf.Core.Native.CodeBlockPresenter(CodeLanguage.CS);
				} else {
					presenter = new DevExpress.Xpf.Core.Native.CodeBlockPresenter(CodeLanguage.VB);
				}
			}
			presenter.FillInlines(code, par.Inlines);
			int start = 0;
			int width = 0;
			int curw = 0;
			// Trace for "ab\r\ncd\r": the first pass gives width 2 and start 3. The second pass
			// measures "\ncd", which is 3 characters, and gives start 7. The last pass finds -1,
			// which yields a negative difference and ends the loop. The width stays 3, so the page
			// width is 24.
			do {
				curw = code.IndexOf("\r", start);
				width = Math.Max(width, curw - start);
				start = curw + 1;
			} while(curw > -1);
			codeText.Document.PageWidth = width * 8;
			codeText.Document.Blocks.Add(par);
		}

        /// <summary>
        /// Ensures InitializeDemoNavBar runs only once. ProductPageControl_StartDemo also reads it
        /// to tell whether the nav bar is ready.
        /// </summary>
        bool loaded;
        /// <summary>
        /// Binds the filtered and grouped list to the nav bar, then sets SelectedItemIndex to 0 in
        /// the first group that has any items.
        /// </summary>
        void InitializeDemoNavBar() {
            if (loaded)
                return;
            loaded = true;
            if (demoList != null)
                DemoNavBar.ItemsSource = demoList;
            if (DemoNavBar.Groups.Count > 0) {
                foreach (NavBarGroup group in DemoNavBar.Groups) {
                    if (group.Items.Count > 0) {
                        group.SelectedItemIndex = 0;
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// When animation is skipped, the loading screen is shown at once and the nav bar is filled
        /// after the next render. Otherwise filling waits for the product page's StartDemo event.
        /// </summary>
        private void demoNavBar_Loaded(object sender, RoutedEventArgs e) {
            if (DemoInfo.Current.GetSkipAnimation()) {
                loadScreen.Opacity = 1;
                Dispatcher.BeginInvoke(new DelayDelegate(InitializeDemoNavBar), DispatcherPriority.Render);
            }
        }
        delegate void DelayDelegate();
		/// <summary>
		/// Items whose DataContext is not a DemoDescription are ignored.
		/// </summary>
		private void demoNavBar_SelectionChanged(object sender, DevExpress.Xpf.NavBar.NavBarItemSelectedEventArgs e) {
			var desc = ((FrameworkContentElement)e.Item).DataContext as DemoDescription;
			if(desc != null) {
				SetModule(desc.Type, desc.Title);
			}
		}
		/// <summary>
		/// The selection is refused while the current module reports it cannot be left.
		/// </summary>
		private void demoNavBar_SelectionChanging(object sender, NavBarItemSelectingEventArgs e) {
			e.Cancel = !CanLeave();
		}
		private void OnLoaded(object sender, RoutedEventArgs e) {
			InitializeThemes();
        }
		public bool CanLeave() {
			if(DemoModule == null) return true;
			return DemoModule.CanLeave();
		}
		/// <summary>
		/// The early return keeps items from being added again when Loaded fires more than once.
		/// Every item gets group index 101, so the items act as a single checked group. Name uses
		/// the space-free form, while Content keeps the display name that is later applied as the
		/// theme name.
		/// </summary>
		protected virtual void InitializeThemes() {
			if(themeSubItem.ItemLinks.Count > 0) return;
			List<ThemeGroup> thGList = Themes.ThemeManager.GetThemesList();
			int groupindex = 101;
			foreach(ThemeGroup gr in thGList) {
				foreach(string themename in gr.Themes) {
					string localName = themename.Replace(" ", "");
					BarCheckItem barItem = new BarCheckItem() { Name = localName, Content = themename };

					if(localName == DefaultDemoThemeName) {
						barItem.IsChecked = true;
						Themes.ThemeManager.ApplicationThemeName = DefaultDemoThemeName;
                        UpdateThemeWheelEnabled(localName);
                    }

					barItem.GroupIndex = groupindex;
					barItem.CheckedChanged += new ItemClickEventHandler(OnThemeItemCheckedChanged);
					DemoBarManager.Items.Add(barItem);
					themeSubItem.ItemLinks.Add(barItem);
				}
			}
		}
		/// <summary>
		/// The handler is detached while each item's check state is set, so these changes do not
		/// apply themes one by one. The theme is then applied once. Matching compares themeName
		/// against each item's Content, the display name.
		/// </summary>
		internal void OnModuleSetTheme(string themeName) {
			foreach(BarCheckItemLink itemLink in themeSubItem.ItemLinks) {
				BarCheckItem item = itemLink.Item as BarCheckItem;
				item.CheckedChanged -= new ItemClickEventHandler(OnThemeItemCheckedChanged);
				if(themeName == (string)itemLink.Item.Content) {
					item.IsChecked = true;
				} else {
					item.IsChecked = false;
				}
				item.CheckedChanged += new ItemClickEventHandler(OnThemeItemCheckedChanged);
			}

			Themes.ThemeManager.ApplicationThemeName = themeName;
            UpdateThemeWheelEnabled(themeName);
        }
		void OnThemeItemCheckedChanged(object sender, ItemClickEventArgs e) {
		    BarCheckItem barItem = (BarCheckItem)e.Item;
		    // Unchecking an item also raises CheckedChanged; only the item that became checked
		    // applies its theme.
		    if (barItem.IsChecked == null || !barItem.IsChecked.Value) return;
		    string themeName = (string)barItem.Content;
		    UpdateThemeWheelEnabled(themeName);
		    Themes.ThemeManager.ApplicationThemeName = themeName;
		}

        /// <summary>
        /// Enabled only for the supported theme, and never when browser-hosted.
        /// </summary>
        private void UpdateThemeWheelEnabled(string themeName) {
            themeWheelDialogItem.IsEnabled = themeName == ThemeWheelSupportedThemeName && !BrowserInteropHelper.IsBrowserHosted;
        }

        /// <summary>
        /// Matches against the space-free form of each name and returns an empty string when
        /// nothing matches.
        /// </summary>
        string GetThemeGroupNameByThemeName(string themeName) {
			List<ThemeGroup> thGList = Themes.ThemeManager.GetThemesList();
			foreach(ThemeGroup gr in thGList) {
				foreach(string name in gr.Themes) {
					if(themeName == name.Replace(" ", "")) {
						return gr.Name;
					}
				}
			}
			return string.Empty;
		}

		private void aboutProductItem_ItemClick(object sender, ItemClickEventArgs e) {
			ShowAbout();
		}

		/// <summary>
		/// Browser-hosted demos show a message instead of starting a process.
		/// </summary>
		void OnProductWebPageItemClick(object sender, ItemClickEventArgs e) {
            if (BrowserInteropHelper.IsBrowserHosted) {
                MessageBox.Show("This functionality is not available in XBAP.", "XBAP", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
			GoToProductWebPage();
		}

		protected virtual void GoToProductWebPage() {
			// Process.Start with a link opens it with the shell's default handler.
			Process.Start(DemoInfo.Current.ProductLink);
		}

		/// <summary>
		/// The color scheme is applied to and reset on this control's logical parent.
		/// </summary>
		DependencyObject GetThemeWheelDialogTarget() {
			return this.Parent;
		}
	    /// <summary>
	    /// Walks up the visual tree to the nearest Window, returning null if the control is not
	    /// inside one.
	    /// </summary>
	    Window GetThemeWheelDialogOwner() {
	        DependencyObject currentParent = this;
	        while(currentParent != null && !(currentParent is Window))
	            currentParent = VisualTreeHelper.GetParent(currentParent);
            if (currentParent == null) return null;
	        return (Window) currentParent;
	    }

	    interface IThemeWheelDialog {
            void Show(Window owner);
        }

        /// <summary>
        /// Allows one theme wheel window at a time. While it is open, the theme menus are disabled,
        /// and the reset item's previous state is saved so it can be restored when the window
        /// closes.
        /// </summary>
        class ThemeWheelDialogInWindow : IThemeWheelDialog {
            readonly DemoMainControl demoMainControl;

            public ThemeWheelDialogInWindow(DemoMainControl demoMainControl) {
                this.demoMainControl = demoMainControl;
            }

            void IThemeWheelDialog.Show(Window owner) {
                if(themeWheelDialog != null) return;
                demoMainControl.themeSubItem.IsEnabled = false;
                demoMainControl.themeWheelDialogItem.IsEnabled = false;
                resetColorSchemeItemEnabled = demoMainControl.resetColorSchemeItem.IsEnabled;
                demoMainControl.resetColorSchemeItem.IsEnabled = false;
                DependencyObject target = demoMainControl.GetThemeWheelDialogTarget();
                if(target != null) {
                    themeWheelDialog = new ThemeWheelDialog();
                    themeWheelDialog.Target = target as FrameworkElement;
                    themeWheelDialog.Topmost = true;
                    themeWheelDialog.Owner = owner;
                    // Centres the dialog on the owner. For example, owner Left 100, ActualWidth
                    // 800 and dialog Width 400 give a Left of 100 + 200 = 300.
                    themeWheelDialog.Left = owner.Left + (owner.ActualWidth - themeWheelDialog.Width) / 2;
                    themeWheelDialog.Top = owner.Top + (owner.ActualHeight - themeWheelDialog.Height) / 2;
                    themeWheelDialog.Show();
                    themeWheelDialog.Closed += ThemeWheelDialog_Closed;
                }
            }

            bool resetColorSchemeItemEnabled;
            ThemeWheelDialog themeWheelDialog;

            /// <summary>
            /// An unmodified dialog just restores the menus. If modified and the user answers Yes,
            /// the scheme is saved to a temporary .xaml file and applied to the target, which
            /// enables the reset item. If the answer is No, the dialog's changes are reverted. Both
            /// paths clear the field, so the next Show opens a new window.
            /// </summary>
            void ThemeWheelDialog_Closed(object sender, EventArgs e) {
                if(!themeWheelDialog.IsModified) {
                    demoMainControl.themeSubItem.IsEnabled = true;
                    demoMainControl.themeWheelDialogItem.IsEnabled = true;
                    demoMainControl.resetColorSchemeItem.IsEnabled = resetColorSchemeItemEnabled;
                    themeWheelDialog = null;
                    return;
                }
                if(MessageBox.Show("Would you like to apply your changes?", "DXThemeWheel for WPF", MessageBoxButton.YesNo) == MessageBoxResult.Yes) {
                    // GetTempFileName creates an empty file; its base name is reused with a .xaml
                    // extension, and the empty file is deleted.
                    string tempFileName = Path.GetTempFileName();
                    string fileName = Path.GetTempPath() + Path.GetFileNameWithoutExtension(tempFileName) + ".xaml";
                    File.Delete(tempFileName);
                    using(Stream stream = new FileStream(fileName, FileMode.Create)) {
                        themeWheelDialog.SaveColorSchemeToStream(stream);
                        stream.Flush();
                    }
                    Uri uri = new Uri(fileName, System.UriKind.RelativeOrAbsolute);
                    ThemeManager.SetColorScheme(themeWheelDialog.Target, uri);
                    resetColorSchemeItemEnabled = true;
                }
                else {
                    themeWheelDialog.ResetColorScheme();
                }
                demoMainControl.themeSubItem.IsEnabled = true;
                demoMainControl.resetColorSchemeItem.IsEnabled = resetColorSchemeItemEnabled;
                demoMainControl.themeWheelDialogItem.IsEnabled = true;
                themeWheelDialog = null;
            }
        }

        /// <summary>
        /// Used when browser-hosted; the private constructor keeps Instance as the only object.
        /// </summary>
        class ThemeWheelDialogInXBAP : IThemeWheelDialog {
            ThemeWheelDialogInXBAP() {}
            void IThemeWheelDialog.Show(Window owner) {
            }

            public static readonly IThemeWheelDialog Instance = new ThemeWheelDialogInXBAP();
	    }

		void OnThemeWheelDialogItemClick(object sender, ItemClickEventArgs e) {
			themeWheelDialog.Show(GetThemeWheelDialogOwner());
		}

		/// <summary>
		/// A null scheme removes the applied custom scheme; the item stays disabled until a scheme
		/// is applied again.
		/// </summary>
		void OnResetColorSchemeItemClick(object sender, ItemClickEventArgs e) { 
			DependencyObject target = GetThemeWheelDialogTarget();
			if(target != null) {
				ThemeManager.SetColorScheme(target, null);
				resetColorSchemeItem.IsEnabled = false;
			}
		}

        private void optionsItem_ItemClick(object sender, ItemClickEventArgs e) {
            DemoModule.ShowOptions();
        }
        /// <summary>
        /// A press outside the module's content presenter is swallowed when the module cannot be
        /// left. Presses inside the module always pass through.
        /// </summary>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e) {
            base.OnPreviewMouseDown(e);
            if (DemoModule == null) return;
            if (e.OriginalSource is DependencyObject && !LayoutHelper.IsChildElement(DemoModule.DemoContentPresenter, e.OriginalSource as DependencyObject))
                e.Handled = !CanLeave();
        }
        
        

        private void ProductPageControl_Disappear(object sender, RoutedEventArgs e)
        {
        }

		private void ProductPageControl_IntroCompleted(object sender, RoutedEventArgs e) {
		}

		/// <summary>
		/// On the first start this fills the nav bar; after that it hides the product page. In both
		/// cases StartDemo is raised afterwards.
		/// </summary>
		private void ProductPageControl_StartDemo(object sender, RoutedEventArgs e) {
			if(loaded)
				ProductPageControl.Hide();
			else InitializeDemoNavBar();
			if(StartDemo != null)
				StartDemo(this, EventArgs.Empty);
		}

		/// <summary>
		/// In a window the direction is set on the layout root, but when browser-hosted it is set
		/// on this control. In right-to-left mode, nav items whose demos lack support are disabled.
		/// </summary>
		private void rtlItem_CheckedChanged(object sender, ItemClickEventArgs e) {
			FlowDirection flowDir = rtlItem.IsChecked.Value ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
			FrameworkElement elem = LayoutHelper.GetRoot(this);
            if (BrowserInteropHelper.IsBrowserHosted)
                elem = this;
		    elem.FlowDirection = flowDir;
			SetNavBarItemsIsEnabled(flowDir);
		}
		private void SetNavBarItemsIsEnabled(FlowDirection flowDirection) {
			foreach(NavBarGroup group in DemoNavBar.Groups) {
				foreach(NavBarItem item in group.Items) {
					bool sup = ((DemoDescription)item.Content).SupportsRightToLeft;
					item.IsEnabled = flowDirection == FlowDirection.RightToLeft ? sup : true;
				}
			}
		}

        /// <summary>
        /// The XAML viewer reloads on every check change.
        /// </summary>
        private void xamlViewItem_CheckedChanged(object sender, ItemClickEventArgs e) {
		   SetTextToCodeTextBox(xamlText, ModuleType, true);
		}
		/// <summary>
		/// The code viewer loads only into an empty document, which DelayLoadModule clears for each
		/// new module.
		/// </summary>
		private void codeViewItem_CheckedChanged(object sender, ItemClickEventArgs e) {
            if(codeText.Document.Blocks.Count == 0)
                SetTextToCodeTextBox(codeText, ModuleType, false);
		}
	}
}
