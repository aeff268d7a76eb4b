/*
 * Builds the WCF binding used with the demo test service whose address is ServiceUri.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace DevExpress.DemoBase.DemoTesting {
	public static class ServiceHelper {
		internal const string ServiceUri = "http://localhost:7890/WPFDemoTestService";
		internal static Binding GetBinding() {
			// Security is turned off, and every message size and reader quota is int.MaxValue, so
			// large payloads are not rejected by size. Each of the four timeouts is ten minutes.
			return new WSHttpBinding() {
				Security = { Mode = SecurityMode.None },
				MaxReceivedMessageSize = int.MaxValue,
				ReaderQuotas = {
					MaxArrayLength = int.MaxValue, MaxBytesPerRead = int.MaxValue, MaxDepth = int.MaxValue,
					MaxNameTableCharCount = int.MaxValue, MaxStringContentLength = int.MaxValue
				},
				OpenTimeout = new TimeSpan(0, 10, 0),
				CloseTimeout = new TimeSpan(0, 10, 0),
				SendTimeout = new TimeSpan(0, 10, 0),
				ReceiveTimeout = new TimeSpan(0, 10, 0),
			};
		}
	}
}
