/*
 * Checks that the demo Assert calls its virtual Fail only for checks that do not hold, passing the
 * given message or, for AreEqual without one, text like "expected 1, got 2", and that Fail throws
 * unless overridden.
 */
using System.Collections.Generic;
using Xunit;
using DemoAssert = DevExpress.Xpf.DemoBase.DemoTesting.Assert;

namespace DevExpress.Xpf.DemoBase.Tests {
	public class DemoTestingAssertTests {
		class RecordingAssert : DemoAssert {
			public readonly List<string> Failures = new List<string>();
			public override void Fail(string message) {
				Failures.Add(message);
			}
		}

		[Fact]
		public void ChecksFailOnlyWhenTheyDoNotHold() {
			RecordingAssert check = new RecordingAssert();
			// copy equals text but is a separate instance, so AreEqual passes while AreSame fails.
			string text = "abc", copy = new string(text.ToCharArray());
			check.IsTrue(true);
			check.IsFalse(false);
			check.IsNotNull(text);
			check.AreEqual(text, copy);
			check.AreEqual(System.DayOfWeek.Monday, System.DayOfWeek.Monday);
			check.AreSame(text, text);
			Assert.Empty(check.Failures);

			check.IsTrue(false, "true");
			check.IsFalse(true, "false");
			check.IsNotNull(null, "null");
			check.AreSame(text, copy, "same");
			check.AreEqual(1, 2);
			Assert.Equal(new[] { "true", "false", "null", "same", "expected 1, got 2" }, check.Failures);
		}

		[Fact]
		public void FailThrowsUnlessOverridden() {
			Assert.Throws<System.Exception>(() => new DemoAssert().AreEqual("a", "b", "differs"));
		}
	}
}
