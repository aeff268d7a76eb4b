/*
 * Generic base for typed helpers that read the fixture's current demo module, cast to T on each
 * access.
 */
namespace DevExpress.Xpf.DemoBase.DemoTesting {
	public abstract class DemoModulesAccessor<T> where T : DemoModuleControl {
		readonly BaseDemoTestingFixture fixture;
		protected T DemoModule {
			get { return (T) fixture.DemoModule; }
		}
		protected DemoModulesAccessor(BaseDemoTestingFixture fixture) {
			this.fixture = fixture;
		}
	}
}
