// Stand-in for the vendor's colour-scheme editor: a small window that edits one colour of the
// Target's look, the accent brush that the stand-in controls take by DynamicResource.
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Themes;

namespace DevExpress.Xpf.Core.ThemeWheel {
	public class ThemeWheelDialog : Window {
		public static readonly ComponentResourceKey AccentBrushKey = new ComponentResourceKey(typeof(ThemeWheelDialog), "AccentBrush");
		readonly Slider[] channels = new Slider[3];
		ResourceDictionary schemeBefore;

		public ThemeWheelDialog() {
			Title = "Colour scheme";
			Width = 300;
			Height = 160;
			StackPanel panel = new StackPanel() { Margin = new Thickness(8) };
			for(int i = 0; i < channels.Length; i++) {
				channels[i] = new Slider() { Minimum = 0, Maximum = 255, Margin = new Thickness(4) };
				panel.Children.Add(channels[i]);
			}
			Content = panel;
			Loaded += OnLoaded;
		}
		public FrameworkElement Target { get; set; }
		public bool IsModified { get; private set; }

		void OnLoaded(object sender, RoutedEventArgs e) {
			schemeBefore = ThemeManager.GetColorScheme(Target);
			SolidColorBrush brush = Target.TryFindResource(AccentBrushKey) as SolidColorBrush;
			Color color = brush == null ? Colors.SteelBlue : brush.Color;
			channels[0].Value = color.R;
			channels[1].Value = color.G;
			channels[2].Value = color.B;
			foreach(Slider channel in channels)
				channel.ValueChanged += OnChannelChanged;
		}
		Color Color {
			get { return Color.FromRgb((byte)channels[0].Value, (byte)channels[1].Value, (byte)channels[2].Value); }
		}
		void OnChannelChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
			ResourceDictionary preview = new ResourceDictionary();
			preview[AccentBrushKey] = new SolidColorBrush(Color);
			ThemeManager.ApplyColorScheme(Target, preview);
			IsModified = true;
		}
		/// <summary>
		/// Writes the edited colour as a ResourceDictionary that SetColorScheme can merge.
		/// </summary>
		public void SaveColorSchemeToStream(Stream stream) {
			StreamWriter writer = new StreamWriter(stream);
			writer.Write("<ResourceDictionary xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" " +
				"xmlns:tw=\"clr-namespace:{0};assembly={1}\"><SolidColorBrush x:Key=\"{{ComponentResourceKey TypeInTargetAssembly={{x:Type tw:ThemeWheelDialog}}, ResourceId=AccentBrush}}\" Color=\"{2}\" /></ResourceDictionary>",
				typeof(ThemeWheelDialog).Namespace, typeof(ThemeWheelDialog).Assembly.GetName().Name, Color);
			writer.Flush();
		}
		public void ResetColorScheme() {
			ThemeManager.ApplyColorScheme(Target, schemeBefore);
			IsModified = false;
		}
	}
}
