/*
 * Tests the lexer that CodeLexem.Parse runs for plain text, C#, Visual Basic and XAML. Every test
 * goes through the Parse helper, which first checks that the lexems rebuild the input exactly. The
 * test then checks the type given to chosen pieces: keywords, comments, strings, XAML tags,
 * attributes and values, spaces and line breaks. TypeOf and TextsOf only read the list the helper
 * returns, in source order.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpf.Core.Native;
using Xunit;

namespace DevExpress.Xpf.DemoBase.Tests {
	public class CodeParserTests {
		/// <summary>
		/// Guards the lossless split every test relies on: line breaks carry empty text and stand
		/// for "\n", so for "a\nb" the lexems a, LineBreak, b join back to "a\nb". Any dropped or
		/// doubled character fails here, before the test's own asserts run.
		/// </summary>
		static List<CodeLexem> Parse(string text, CodeLanguage language) {
			List<CodeLexem> lexems = new CodeLexem(text).Parse(language);
			Assert.All(lexems.Where(l => l.Type == LexemType.LineBreak), l => Assert.Equal("", l.Text));
			Assert.Equal(text, string.Concat(lexems.Select(l => l.Type == LexemType.LineBreak ? "\n" : l.Text)));
			return lexems;
		}
		/// <summary>
		/// Takes the first lexem with exactly this text, so a repeated word reports its first
		/// occurrence; First throws when no lexem matches.
		/// </summary>
		static LexemType TypeOf(List<CodeLexem> lexems, string text) {
			return lexems.First(l => l.Text == text).Type;
		}
		static string[] TextsOf(List<CodeLexem> lexems, LexemType type) {
			return lexems.Where(l => l.Type == type).Select(l => l.Text).ToArray();
		}

		[Fact]
		public void PlainSplitsLinesSpacesAndText() {
			// Plain splits only at whitespace, so "line;" keeps its semicolon and each run of
			// spaces or tabs is one Space lexem. The trailing "\n" gives a second line break with
			// nothing after it.
			List<CodeLexem> lexems = Parse("first line\n  second\tline;\n", CodeLanguage.Plain);
			Assert.Equal(new[] { "first", "line", "second", "line;" }, TextsOf(lexems, LexemType.PlainText));
			Assert.Equal(new[] { " ", "  ", "\t" }, TextsOf(lexems, LexemType.Space));
			Assert.Equal(2, lexems.Count(l => l.Type == LexemType.LineBreak));
		}

		[Fact]
		public void CSharpMarksKeywordsCommentsAndLiterals() {
			List<CodeLexem> lexems = Parse(
				"using System;\n// greeting\nclass Hello {\n" +
				"\t/* block */ static void Main() {\n" +
				"\t\tstring s = \"hi \\\"there\\\"\";\n\t\tchar c = 'x';\n\t\tstring v = @\"C:\\path\";\n\t}\n}", CodeLanguage.CS);
			// Only reserved words count: Hello and Main stay plain text, and escaped quotes and
			// the @ prefix stay inside their string.
			Assert.Equal(new[] { "using", "class", "static", "void", "string", "char", "string" }, TextsOf(lexems, LexemType.KeyWord));
			Assert.Equal(new[] { "// greeting", "/* block */" }, TextsOf(lexems, LexemType.Comment));
			Assert.Equal(new[] { "\"hi \\\"there\\\"\"", "'x'", "@\"C:\\path\"" }, TextsOf(lexems, LexemType.String));
			Assert.Equal(LexemType.PlainText, TypeOf(lexems, "Hello"));
		}

		[Fact]
		public void VisualBasicMarksKeywordsCommentsAndStrings() {
			List<CodeLexem> lexems = Parse(
				"Imports System\n' a comment\nModule Program\n    Sub Main()\n" +
				"        Dim s As String = \"hi\"\n        REM another comment\n    End Sub\nEnd Module", CodeLanguage.VB);
			Assert.Equal(new[] { "Imports", "Module", "Sub", "Dim", "As", "String", "End", "Sub", "End", "Module" }, TextsOf(lexems, LexemType.KeyWord));
			Assert.Equal(new[] { "' a comment", "REM another comment" }, TextsOf(lexems, LexemType.Comment));
			Assert.Equal(new[] { "\"hi\"" }, TextsOf(lexems, LexemType.String));
			Assert.Equal(LexemType.PlainText, TypeOf(lexems, "Program"));
		}

		[Fact]
		public void XamlMarksTagsAttributesValuesAndComments() {
			List<CodeLexem> lexems = Parse(
				"<!-- root -->\n<Window x:Class=\"App.Main\" xmlns:local=\"clr-namespace:App\">\n" +
				"    <local:Bar Title='One' />\n    <TextBlock>Hello</TextBlock>\n</Window>", CodeLanguage.XAML);
			Assert.Equal(new[] { "<!-- root -->" }, TextsOf(lexems, LexemType.Comment));
			Assert.Equal(new[] { "Window", "local:Bar", "TextBlock", "TextBlock", "Window" }, TextsOf(lexems, LexemType.Object));
			Assert.Equal(new[] { "x:Class", "xmlns:local", "Title" }, TextsOf(lexems, LexemType.Property));
			Assert.Equal(new[] { "\"App.Main\"", "\"clr-namespace:App\"", "'One'" }, TextsOf(lexems, LexemType.Value));
			// Tag punctuation is split out: the opening tag gives <, =, =, >, the self-closing tag
			// ends in />, and closing tags start with </.
			Assert.Equal(new[] { "<", "=", "=", ">", "<", "=", "/>", "<", ">", "</", ">", "</", ">" }, TextsOf(lexems, LexemType.Symbol));
			Assert.Equal(new[] { "Hello" }, TextsOf(lexems, LexemType.PlainText));
		}

		[Fact]
		public void KeywordInsideStringOrCommentIsNoKeyword() {
			List<CodeLexem> cs = Parse("string s = \"class\" + 'if'; // int\n/* void */", CodeLanguage.CS);
			Assert.Equal(new[] { "string" }, TextsOf(cs, LexemType.KeyWord));
			List<CodeLexem> vb = Parse("x = \"Dim\" ' Dim\nREM Sub", CodeLanguage.VB);
			Assert.Empty(TextsOf(vb, LexemType.KeyWord));
		}

		[Fact]
		public void IdentifierContainingKeywordIsNoKeyword() {
			// Keywords match whole words only, so internalValue, classes, @class and Dimension are
			// not keywords, and Remainder, which starts with Rem, is not a comment.
			List<CodeLexem> cs = Parse("int internalValue = classes + @class;", CodeLanguage.CS);
			Assert.Equal(new[] { "int" }, TextsOf(cs, LexemType.KeyWord));
			List<CodeLexem> vb = Parse("Dim Dimension = Remainder", CodeLanguage.VB);
			Assert.Equal(new[] { "Dim" }, TextsOf(vb, LexemType.KeyWord));
			Assert.Empty(TextsOf(vb, LexemType.Comment));
		}

		[Fact]
		public void VisualBasicKeywordsInAnyCaseAndDoubledQuoteInString() {
			// VB keywords match in any case but keep their own spelling, and a doubled quote stays
			// inside the string.
			List<CodeLexem> lexems = Parse("dim a = DIM\nDim b = \"say \"\"hi\"\"\" & b", CodeLanguage.VB);
			Assert.Equal(new[] { "dim", "DIM", "Dim" }, TextsOf(lexems, LexemType.KeyWord));
			Assert.Equal(new[] { "\"say \"\"hi\"\"\"" }, TextsOf(lexems, LexemType.String));
		}

		[Fact]
		public void CSharpBlockCommentSpansLines() {
			List<CodeLexem> lexems = Parse("a /* one\ntwo */ b", CodeLanguage.CS);
			// A block comment is cut at each line break, which keeps the rule that line break
			// lexems hold no text.
			Assert.Equal(
				new[] { "PlainText:a", "Space: ", "Comment:/* one", "LineBreak:", "Comment:two */", "Space: ", "PlainText:b" },
				lexems.Select(l => l.Type + ":" + l.Text).ToArray());
		}

		[Fact]
		public void CommentSignInsideXamlValueStaysInValue() {
			List<CodeLexem> lexems = Parse("<a b=\"<!-- x > y\" c='1'/>text", CodeLanguage.XAML);
			Assert.Equal(new[] { "\"<!-- x > y\"", "'1'" }, TextsOf(lexems, LexemType.Value));
			Assert.Empty(TextsOf(lexems, LexemType.Comment));
			Assert.Equal(LexemType.Property, TypeOf(lexems, "c"));
			Assert.Equal(LexemType.PlainText, TypeOf(lexems, "text"));
		}

		[Fact]
		public void UnterminatedLiteralsRunToEndOfInput() {
			// In each case the last lexem shows that an open literal takes the rest of the input,
			// across line breaks and doubled quotes, and even takes a > inside an open XAML value.
			Assert.Equal(LexemType.String, Parse("s = @\"open\nline", CodeLanguage.CS).Last().Type);
			Assert.Equal(LexemType.Comment, Parse("x /* open\nmore", CodeLanguage.CS).Last().Type);
			Assert.Equal(LexemType.String, Parse("s = \"open \"\" still", CodeLanguage.VB).Last().Type);
			Assert.Equal(LexemType.Comment, Parse("<!-- open", CodeLanguage.XAML).Last().Type);
			Assert.Equal(LexemType.Value, Parse("<a b=\"open>", CodeLanguage.XAML).Last().Type);
		}
	}
}
