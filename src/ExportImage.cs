/*
 * Declares a templated control whose only state is a bindable ImageSource, Source, which defaults
 * to null; its look comes entirely from the default style keyed by its own type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace DevExpress.Xpf.DemoBase
{
    public class ExportImage : Control
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(ImageSource), typeof(ExportImage), new UIPropertyMetadata(null));
       
        public ImageSource Source
        {
            get
            {
                return (ImageSource)GetValue(SourceProperty);
            }
            set
            {
                SetValue(SourceProperty, value);
            }
        }
        /// <summary>
        /// Points default style lookup at the ExportImage type key.
        /// </summary>
        static ExportImage()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExportImage), new FrameworkPropertyMetadata(typeof(ExportImage)));
        }
    }
}
