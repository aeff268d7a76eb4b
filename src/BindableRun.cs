/*
 * Lets a text run inside a FlowDocument take its text from data: BindableRun copies a bindable
 * dependency property into the Run's plain Text, and the markup extension builds that binding
 * against the enclosing FlowDocument's DataContext.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Data;
using System.Windows.Markup;

namespace DevExpress.Xpf.DemoBase {
	public class BindableRun : Run {
		public static readonly DependencyProperty BindableTextProperty = DependencyProperty.Register(
			"BindableText",
			typeof(String),
			typeof(BindableRun),
			new PropertyMetadata(String.Empty, (d, e) => ((BindableRun)d).OnBindableTextChanged()));

		public String BindableText {
			get { return (String)GetValue(BindableTextProperty); }
			set { SetValue(BindableTextProperty, value); }
		}

		/// <summary>
		/// Runs from the metadata callback each time BindableText changes, so every bound value
		/// lands in Text.
		/// </summary>
		void OnBindableTextChanged() {
			Text = BindableText;
		}
	}

	public class BindableRunBindingExtension : MarkupExtension {
		public String Path { get; set; }
		public IValueConverter Converter { get; set; }

		public BindableRunBindingExtension(string path) {
			Path = path;
		}

		/// <summary>
		/// Prefixing the path with DataContext makes it resolve on the nearest ancestor
		/// FlowDocument, so a path of Name reads DataContext.Name there; the converter is passed
		/// through unchanged.
		/// </summary>
		public override object ProvideValue(IServiceProvider serviceProvider) {
			return new Binding("DataContext." + Path) { 
				Converter = this.Converter,
				RelativeSource = new RelativeSource() { 
					Mode = RelativeSourceMode.FindAncestor,
					AncestorType = typeof(FlowDocument)
				}
			}.ProvideValue(serviceProvider);
		}
	}
}
