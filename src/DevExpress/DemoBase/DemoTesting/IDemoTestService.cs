using System.ServiceModel;

namespace DevExpress.DemoBase.DemoTesting {
	/// <summary>
	/// The local test service that a demo started with "test" reports to (see ServiceHelper).
	/// </summary>
	[ServiceContract]
	public interface IDemoTestService {
		[OperationContract]
		string GetFixtureTypeName();
		[OperationContract]
		void ReportError(string message);
		[OperationContract]
		void ReportTestingComplete();
	}
}
