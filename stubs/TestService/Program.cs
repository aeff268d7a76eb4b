// Stand-in for the demo test service: a console program that hosts the test contract at
// ServiceHelper.ServiceUri, starts the demo program with "test", names the fixture it asks for,
// prints each error it reports, and exits non-zero when any came.
using System;
using System.Diagnostics;
using System.ServiceModel;
using System.Threading;
using DevExpress.DemoBase.DemoTesting;

namespace DemoTestService {
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
	class TestService : IDemoTestService {
		readonly string fixtureTypeName;
		readonly ManualResetEvent completed = new ManualResetEvent(false);
		int errorCount;

		TestService(string fixtureTypeName) {
			this.fixtureTypeName = fixtureTypeName;
		}
		public string GetFixtureTypeName() {
			return fixtureTypeName;
		}
		public void ReportError(string message) {
			Interlocked.Increment(ref errorCount);
			Console.WriteLine("error: " + message);
		}
		public void ReportTestingComplete() {
			completed.Set();
		}

		static int Main(string[] args) {
			if(args.Length != 2) {
				Console.WriteLine("usage: TestService <fixture type name> <demo program>");
				return 2;
			}
			TestService service = new TestService(args[0]);
			using(ServiceHost host = new ServiceHost(service)) {
				host.AddServiceEndpoint(typeof(IDemoTestService), ServiceHelper.GetBinding(), ServiceHelper.ServiceUri);
				host.Open();
				using(Process demo = Process.Start(args[1], "test")) {
					while(!service.completed.WaitOne(1000)) {
						if(demo.HasExited) {
							service.ReportError("the demo program exited before the run was complete");
							break;
						}
					}
				}
			}
			Console.WriteLine(service.errorCount == 0 ? "testing complete: no errors" : string.Format("testing complete: {0} error(s)", service.errorCount));
			return service.errorCount == 0 ? 0 : 1;
		}
	}
}
