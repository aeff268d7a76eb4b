/*
 * Builds one shared descriptor of the running demo product: logos, the about image, overview
 * documents, menu captions, a web link, the product name and a product type. A static constructor
 * fills it from fixed image paths, a resource dictionary and assembly-level attributes on the
 * entry assembly. The attribute classes at the end of the file supply those values. A per-user
 * registry value, keyed by the product name, stores whether the demo's start animation is skipped.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using System.Windows.Resources;

namespace DevExpress.Xpf.DemoBase {
    /// <summary>
    /// Every member is a dependency property, so the values can be bound to and change
    /// notifications reach the UI. The static constructor sets all startup values on the single
    /// Current instance.
    /// </summary>
    public class DemoInfo : DependencyObject {
        /// <summary>
        /// Created and filled once by the static constructor; the setter lets other code replace
        /// the shared instance.
        /// </summary>
        public static DemoInfo Current { get; set; }
        /// <summary>
        /// Runs in stages, and later stages overwrite earlier ones: hard defaults, then the product
        /// page resources, then entry assembly attributes.
        /// </summary>
        static DemoInfo() {
            Type ownerType = typeof(DemoInfo);
            // Each property is registered with a null default except ProductName, whose default is
            // an empty string.
            AboutImageProperty = DependencyProperty.Register("AboutImage", typeof(ImageSource), ownerType, new PropertyMetadata(null));
            ProductLogoProperty = DependencyProperty.Register("ProductLogo", typeof(ImageSource), ownerType, new PropertyMetadata(null));
            ProductLargeLogoProperty = DependencyProperty.Register("ProductLargeLogo", typeof(ImageSource), ownerType, new PropertyMetadata(null));
            StartProductLogoProperty = DependencyProperty.Register("StartProductLogo", typeof(ImageSource), ownerType, new PropertyMetadata(null));
            OverviewContentProperty = DependencyProperty.Register("OverviewContent", typeof(object), ownerType, new PropertyMetadata(null));
            HighlightedFeaturesContentProperty = DependencyProperty.Register("HighlightedFeaturesContent", typeof(object), ownerType, new PropertyMetadata(null));
            ExtrasContentProperty = DependencyProperty.Register("ExtrasContent", typeof(object), ownerType, new PropertyMetadata(null));
            AboutProductContentProperty = DependencyProperty.Register("AboutProductContent", typeof(object), ownerType, new PropertyMetadata(null));
            AboutProductItemContentProperty = DependencyProperty.Register("AboutProductItemContent", typeof(object), ownerType, new PropertyMetadata(null));
            ProductWebPageItemContentProperty = DependencyProperty.Register("ProductWebPageItemContent", typeof(object), ownerType, new PropertyMetadata(null));
            ProductLinkProperty = DependencyProperty.Register("ProductLink", typeof(string), ownerType, new PropertyMetadata(null));
            ProductNameProperty = DependencyProperty.Register("ProductName", typeof(string), ownerType, new PropertyMetadata(""));
            ProductTypeProperty = DependencyProperty.Register("ProductType", typeof(Type), ownerType, new PropertyMetadata(null));
            // The descriptor is created only after every property is registered, because the
            // setters below depend on those registrations.
            Current = new DemoInfo();
            // The about image is set outside the try block below, so if it fails the static
            // constructor fails too.
            Current.AboutImage = DataHelper.GetImage("/Images/About.png");
            // Empty documents are placeholders, so the four content properties are not null when
            // the resource load below fails.
            Current.OverviewContent = new FlowDocument();
            Current.HighlightedFeaturesContent = new FlowDocument();
            Current.ExtrasContent = new FlowDocument();
            Current.AboutProductContent = new FlowDocument();
            // Any exception here is swallowed. Values already assigned before the throw stay in
            // place; for example, if the dictionary fails, the three logos set above remain.
            try {
                Current.ProductLogo = DataHelper.GetImage("/Images/ProductPage/ProductLogo.png");
                Current.ProductLargeLogo = DataHelper.GetImage("/Images/ProductPage/ProductLargeLogo.png");
                Current.StartProductLogo = DataHelper.GetImage("/Images/ProductPage/StartProductLogo.png");
                // Setting Source loads the XAML right away, so a missing or malformed file throws
                // here and the catch leaves the placeholder documents.
                ResourceDictionary dictionary = new ResourceDictionary() { Source = DataHelper.GetDemoFileUri("/Descriptions/ProductPage.xaml") };
                if (dictionary != null) {
                    // The keys are looked up by name. A key missing from the dictionary gives null
                    // and replaces the placeholder.
                    Current.OverviewContent = dictionary["OverviewDocument"];
                    Current.HighlightedFeaturesContent = dictionary["HighlightedFeaturesDocument"];
                    Current.ExtrasContent = dictionary["ExtrasDocument"];
                    Current.AboutProductContent = dictionary["AboutProductDocument"];
                }
            } catch (Exception) { }
            // This can be null when no managed entry assembly exists. The method then returns
            // early, leaving ProductName as an empty string and the captions and link null.
            var assembly = System.Reflection.Assembly.GetEntryAssembly();
            if (assembly == null)
                return;
            // Passing false reads only attributes declared on the assembly itself.
            object[] attributes = assembly.GetCustomAttributes(false);
            // ProductNameAttribute sets the same captions and link as the more specific
            // attributes. Whichever attribute the loop reaches last decides the final value.
            foreach (Attribute attribute in attributes) {
                if (attribute is ProductNameAttribute) {
                    ProductNameAttribute productNameAttribute = (ProductNameAttribute)attribute;
                    Current.ProductName = productNameAttribute.ProductName;
                    // Derived captions: for a product name "Grid" they become "About Grid" and
                    // "Grid Web Page".
                    Current.AboutProductItemContent = "About " + productNameAttribute.ProductName;
                    Current.ProductWebPageItemContent = productNameAttribute.ProductName + " Web Page";
                    // The link is built by appending the product name to a fixed base address.
                    Current.ProductLink = "http://www.productvendor.example/" + productNameAttribute.ProductName;
                } else if (attribute is AboutProductItemContentAttribute) {
                    // Replaces the caption derived from the product name, if this attribute comes
                    // later in the loop.
                    Current.AboutProductItemContent = ((AboutProductItemContentAttribute)attribute).AboutProductItemContent;
                } else if (attribute is ProductWebPageItemContentAttribute) {
                    Current.ProductWebPageItemContent = ((ProductWebPageItemContentAttribute)attribute).ProductWebPageItemContent;
                } else if (attribute is ProductLinkAttribute) {
                    Current.ProductLink = ((ProductLinkAttribute)attribute).ProductLink;
                } else if (attribute is ProductLogoAttribute) {
                    // The attribute stores only a path, and DataHelper turns it into an image.
                    // This overrides the default logo even when the resource block succeeded.
                    Current.ProductLogo = DataHelper.GetImage(((ProductLogoAttribute)attribute).ProductLogo);
                } else if (attribute is AboutImageAttribute) {
                    Current.AboutImage = DataHelper.GetImage(((AboutImageAttribute)attribute).AboutImage);
                } else if (attribute is ProductTypeAttribute) {
                    // Only this attribute sets ProductType, so it stays null when the attribute is
                    // absent.
                    Current.ProductType = ((ProductTypeAttribute)attribute).ProductType;
                }
            }
        }

        /// <summary>
        /// Assigned in the static constructor rather than in field initializers.
        /// </summary>
        public static readonly DependencyProperty AboutImageProperty;
        public static readonly DependencyProperty ProductLogoProperty;
        public static readonly DependencyProperty ProductLargeLogoProperty;
        public static readonly DependencyProperty StartProductLogoProperty;
        public static readonly DependencyProperty OverviewContentProperty;
        public static readonly DependencyProperty HighlightedFeaturesContentProperty;
        public static readonly DependencyProperty ExtrasContentProperty;
        public static readonly DependencyProperty AboutProductContentProperty;
        public static readonly DependencyProperty AboutProductItemContentProperty;
        public static readonly DependencyProperty ProductWebPageItemContentProperty;
        public static readonly DependencyProperty ProductLinkProperty;
        public static readonly DependencyProperty ProductNameProperty;
        public static readonly DependencyProperty ProductTypeProperty;

        public Type ProductType {
            get { return (Type)GetValue(ProductTypeProperty); }
            set { SetValue(ProductTypeProperty, value); }
        }
        public ImageSource ProductLogo {
            get { return (ImageSource)GetValue(ProductLogoProperty); }
            set { SetValue(ProductLogoProperty, value); }
        }
        public ImageSource ProductLargeLogo {
            get { return (ImageSource)GetValue(ProductLargeLogoProperty); }
            set { SetValue(ProductLargeLogoProperty, value); }
        }
        public ImageSource StartProductLogo {
            get { return (ImageSource)GetValue(StartProductLogoProperty); }
            set { SetValue(StartProductLogoProperty, value); }
        }
        public ImageSource AboutImage {
            get { return (ImageSource)GetValue(AboutImageProperty); }
            set { SetValue(AboutImageProperty, value); }
        }
        /// <summary>
        /// Holds whatever object the resource dictionary stored under its key, or the placeholder
        /// FlowDocument.
        /// </summary>
        public object OverviewContent {
            get { return GetValue(OverviewContentProperty); }
            set { SetValue(OverviewContentProperty, value); }
        }
        public object HighlightedFeaturesContent {
            get { return GetValue(HighlightedFeaturesContentProperty); }
            set { SetValue(HighlightedFeaturesContentProperty, value); }
        }
        public object ExtrasContent {
            get { return GetValue(ExtrasContentProperty); }
            set { SetValue(ExtrasContentProperty, value); }
        }
        public object AboutProductContent {
            get { return GetValue(AboutProductContentProperty); }
            set { SetValue(AboutProductContentProperty, value); }
        }
        /// <summary>
        /// Typed as object so it can hold either a string or other content taken from an attribute.
        /// </summary>
        public object ProductWebPageItemContent {
            get { return GetValue(ProductWebPageItemContentProperty); }
            set { SetValue(ProductWebPageItemContentProperty, value); }
        }
        public object AboutProductItemContent {
            get { return GetValue(AboutProductItemContentProperty); }
            set { SetValue(AboutProductItemContentProperty, value); }
        }
        public string ProductLink {
            get { return (string)GetValue(ProductLinkProperty); }
            set { SetValue(ProductLinkProperty, value); }
        }
        public string ProductName {
            get { return (string)GetValue(ProductNameProperty); }
            set { SetValue(ProductNameProperty, value); }
        }
        /// <summary>
        /// In a browser-hosted application the registry is not read and the animation is never
        /// skipped.
        /// </summary>
        public bool GetSkipAnimation() {
            if(System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
                return false;
            return GetSkipAnimationCore();
        }
        /// <summary>
        /// Reads the flag stored by SetSkipAnimationCore under the same per-product key, so both
        /// methods must use the same ProductName to agree.
        /// </summary>
        protected bool GetSkipAnimationCore() {
            // CreateSubKey opens the key or creates it if missing, so even a read can create an
            // empty key.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Developer Express\Demos\" + ProductName);
            object option = key.GetValue("SkipAnimation");
            key.Close();
            // No stored value means the animation plays.
            if(option == null)
                return false;
            // The setter writes bool.ToString() text ("True" or "False"), which bool.Parse
            // accepts.
            return bool.Parse((string)option);
        }
        /// <summary>
        /// When browser-hosted the call does nothing, matching GetSkipAnimation, which then always
        /// returns false.
        /// </summary>
        public void SetSkipAnimation(bool skip) {
            if(System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
                return;
            SetSkipAnimationCore(skip);
        }
        /// <summary>
        /// Writes to the same per-user key that GetSkipAnimationCore reads.
        /// </summary>
        protected void SetSkipAnimationCore(bool skip) {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Developer Express\Demos\" + ProductName);
            // Stored as a string value, not a DWORD, because the reader casts it to string before
            // parsing.
            key.SetValue("SkipAnimation", skip.ToString(), Microsoft.Win32.RegistryValueKind.String);
            key.Close();
        }
    }

    /// <summary>
    /// Applied to the entry assembly, it sets ProductName and, through the static constructor, the
    /// default about caption, web page caption and link.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ProductNameAttribute : Attribute {
        /// <summary>
        /// The name is used as given. A null name makes the about caption plain "About " and the
        /// web page caption " Web Page".
        /// </summary>
        public ProductNameAttribute(string name) {
            ProductName = name;
        }

        public string ProductName { get; set; }
    }
    /// <summary>
    /// Supplies the only source of DemoInfo.ProductType.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ProductTypeAttribute : Attribute {
        public ProductTypeAttribute(Type type) {
            ProductType = type;
        }
        public Type ProductType { get; set; }
    }
    /// <summary>
    /// Overrides the caption derived from the product name when the constructor loop reaches it
    /// after ProductNameAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AboutProductItemContentAttribute : Attribute {
        public AboutProductItemContentAttribute(string content) {
            AboutProductItemContent = content;
        }

        public string AboutProductItemContent { get; set; }
    }
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ProductWebPageItemContentAttribute : Attribute {
        public ProductWebPageItemContentAttribute(string content) {
            ProductWebPageItemContent = content;
        }

        public string ProductWebPageItemContent { get; set; }
    }
    /// <summary>
    /// Replaces the link built from the product name when it is processed after
    /// ProductNameAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ProductLinkAttribute : Attribute {
        public ProductLinkAttribute(string link) {
            ProductLink = link;
        }

        public string ProductLink { get; set; }
    }
    /// <summary>
    /// Holds a path string, not an image; DemoInfo passes it to DataHelper.GetImage.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AboutImageAttribute : Attribute {
        public AboutImageAttribute(string path) {
            AboutImage = path;
        }

        public string AboutImage { get; set; }
    }
    /// <summary>
    /// A path resolved through DataHelper.GetImage that replaces the default product logo.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ProductLogoAttribute : Attribute {
        public ProductLogoAttribute(string path) {
            ProductLogo = path;
        }

        public string ProductLogo { get; set; }
    }
}
