/*
 * Holds the metadata for one demo module as dependency properties: title, group, module Type, new
 * and updated flags, visibility and right-to-left support. Image is read-only from outside and is
 * derived from Type. Setting Type fires a change callback that rebuilds Image from the type's
 * name, so Image always follows the latest Type. Navigation code reads these values from each
 * item's content, as the testing fixture does when it casts NavBarItem.Content to this class.
 */
using System;
using System.Windows;
using System.Linq;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace DevExpress.Xpf.DemoBase {
    [
     ContentProperty("Description"),
     DefaultProperty("Description")
    ]
    public class DemoDescription : DependencyObject {
        /// <summary>
        /// Every property is registered here before any instance exists. IsNew and IsUpdated get no
        /// metadata, so they default to false. Visibility defaults to All, and SupportsRightToLeft
        /// defaults to true.
        /// </summary>
        static DemoDescription() {
            Type ownerType = typeof(DemoDescription);
            // RegisterReadOnly returns a key, and only the key can set the value. The public
            // ImageProperty is taken from that key, which is why the Image setter below is
            // private.
            ImagePropertyKey = DependencyProperty.RegisterReadOnly("Image", typeof(ImageSource), ownerType, new PropertyMetadata(null));
            ImageProperty = ImagePropertyKey.DependencyProperty;
            TitleProperty = DependencyProperty.Register("Title", typeof(string), ownerType);
            GroupProperty = DependencyProperty.Register("Group", typeof(GroupDescriptionBase), ownerType);
            // The callback runs on every change of Type, including a change to null, and refreshes
            // Image.
            TypeProperty = DependencyProperty.Register("Type", typeof(Type), ownerType, new PropertyMetadata((d, e) => ((DemoDescription)d).UpdateImage()));
            IsNewProperty = DependencyProperty.Register("IsNew", typeof(bool), ownerType);
            IsUpdatedProperty = DependencyProperty.Register("IsUpdated", typeof(bool), ownerType);
            VisibilityProperty = DependencyProperty.Register("Visibility", typeof(DemoVisibility), ownerType, new PropertyMetadata(DemoVisibility.All));
            SupportsRightToLeftProperty = DependencyProperty.Register("SupportsRightToLeft", typeof(bool), ownerType, new PropertyMetadata(true));
        }
        public static readonly DependencyProperty ImageProperty;
        /// <summary>
        /// Kept private so that only UpdateImage, through the private Image setter, can write
        /// Image.
        /// </summary>
        static readonly DependencyPropertyKey ImagePropertyKey;
        public static readonly DependencyProperty TitleProperty;
        public static readonly DependencyProperty GroupProperty;
        public static readonly DependencyProperty TypeProperty;
        public static readonly DependencyProperty IsNewProperty;
        public static readonly DependencyProperty IsUpdatedProperty;
        public static readonly DependencyProperty VisibilityProperty;
        public static readonly DependencyProperty SupportsRightToLeftProperty;

        public string Title {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        public GroupDescriptionBase Group {
            get { return (GroupDescriptionBase)GetValue(GroupProperty); }
            set { SetValue(GroupProperty, value); }
        }
        public ImageSource Image {
            get { return (ImageSource)GetValue(ImageProperty); }
            private set { SetValue(ImagePropertyKey, value); }
        }
        public Type Type {
            get { return (Type)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }
        public bool IsNew {
            get { return (bool)GetValue(IsNewProperty); }
            set { SetValue(IsNewProperty, value); }
        }
        public bool IsUpdated {
            get { return (bool)GetValue(IsUpdatedProperty); }
            set { SetValue(IsUpdatedProperty, value); }
        }
        public DemoVisibility Visibility {
            get { return (DemoVisibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }
        public bool SupportsRightToLeft { get { return (bool)GetValue(SupportsRightToLeftProperty); } set { SetValue(SupportsRightToLeftProperty, value); } }
        /// <summary>
        /// Only the type's short Name is used. For a Type named GridModule the path becomes
        /// /Images/ModuleIcons/GridModule.png. A null Type clears Image instead.
        /// </summary>
        void UpdateImage() {
            Image = Type == null ? null : DataHelper.GetImage(String.Format("/Images/ModuleIcons/{0}.png", Type.Name));
        }
    }
}
