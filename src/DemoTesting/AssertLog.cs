/*
 * Overrides Fail so that each failure message goes to the owning fixture's error log through
 * AddErrorToLog.
 */
namespace DevExpress.Xpf.DemoBase.DemoTesting {
	public class AssertLog : Assert {
		private readonly BaseTestingFixture fixture;
		public AssertLog(BaseTestingFixture fixture) {
			this.fixture = fixture;
		}
		public override void Fail(string message) {
			fixture.AddErrorToLog(message);
		}
	}
}
