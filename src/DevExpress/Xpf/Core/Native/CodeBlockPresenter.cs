/*
 * Turns source text into colored WPF inlines for display. CodeBlockPresenter removes carriage
 * returns and wraps the text in one Complex lexem. It then has that lexem parse itself with the
 * chosen language and adds each resulting lexem's inline to the target collection. CodeLexem picks
 * the parser for each language and maps each lexem type to a LineBreak or to a Run with a fixed
 * foreground color.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace DevExpress.Xpf.Core.Native {

	public class CodeBlockPresenter {

		public CodeLanguage CodeLanguage { get; set; }

		public CodeBlockPresenter()
			: this(CodeLanguage.Plain) {
		}
		public CodeBlockPresenter(CodeLanguage language) {
			this.CodeLanguage = language;
		}

		public TextBlock ToTextBlock(string text) {
			TextBlock textblock = new TextBlock();
			FillInlines(text, textblock.Inlines);
			return textblock;
		}
		public void FillInlines(string text, System.Windows.Documents.InlineCollection collection) {
			// Windows line endings become a lone "\n", so each line break reaches the parser as a
			// single character.
			text = text.Replace("\r", "");
			CodeLexem root = new CodeLexem(text);
			List<CodeLexem> result = root.Parse(CodeLanguage);
			foreach(CodeLexem lexem in result) {
				collection.Add(lexem.ToInline());
			}
		}
	}

	public class CodeLexem {
		public string Text { get; set; }
		public LexemType Type { get; set; }

		public CodeLexem()
			: this("")
		{ }
		public CodeLexem(string text)
			: this(LexemType.Complex, text)
		{ }
		public CodeLexem(LexemType type, string text) {
			Text = text;
			Type = type;
		}

		/// <summary>
		/// Plain, XAML, CS and VB each get a new parser per call; any other value returns null.
		/// </summary>
		public List<CodeLexem> Parse(CodeLanguage lang) {
			switch(lang) {
				case CodeLanguage.Plain:
					return new BaseParser().Parse(this.Text);
				case CodeLanguage.XAML:
					return new XAMLParser().Parse(this.Text);
				case CodeLanguage.CS:
					return new CSParser().Parse(this.Text);
				case CodeLanguage.VB:
					return new VBParser().Parse(this.Text);
				default:
					return null;
			}
		}

		/// <summary>
		/// Each run gets its own new brush, so no brush is shared between runs.
		/// </summary>
		protected System.Windows.Documents.Run CreateRun(string text, System.Windows.Media.Color color) {
			return new System.Windows.Documents.Run() {
				Text = text,
				Foreground = new System.Windows.Media.SolidColorBrush(color)
			};
		}

		/// <summary>
		/// Colors repeat across types: Complex and Error are light gray, Symbol, Value and KeyWord
		/// are blue, Object and String are brown, and Space and PlainText are black. Unlisted types
		/// return null.
		/// </summary>
		public System.Windows.Documents.Inline ToInline() {
			switch(Type) {
				case LexemType.Complex:
					return CreateRun(Text, System.Windows.Media.Colors.LightGray);
				case LexemType.LineBreak:
					return new System.Windows.Documents.LineBreak();
				case LexemType.Object:
					return CreateRun(Text, System.Windows.Media.Colors.Brown);
				case LexemType.Property:
					return CreateRun(Text, System.Windows.Media.Colors.Red);
				case LexemType.Space:
					return CreateRun(Text, System.Windows.Media.Colors.Black);
				case LexemType.Symbol:
					return CreateRun(Text, System.Windows.Media.Colors.Blue);
				case LexemType.Value:
					return CreateRun(Text, System.Windows.Media.Colors.Blue);
				case LexemType.PlainText:
					return CreateRun(Text, System.Windows.Media.Colors.Black);
				case LexemType.Comment:
					return CreateRun(Text, System.Windows.Media.Colors.Green);
				case LexemType.Error:
					return CreateRun(Text, System.Windows.Media.Colors.LightGray);
				case LexemType.String:
					return CreateRun(Text, System.Windows.Media.Colors.Brown);
				case LexemType.KeyWord:
					return CreateRun(Text, System.Windows.Media.Colors.Blue);
				default:
					return null;
			}
		}
	}
}
