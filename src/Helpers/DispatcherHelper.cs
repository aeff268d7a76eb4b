using System.Windows.Threading;

namespace DevExpress.Xpf.DemoBase.Helpers {
	public static class DispatcherHelper {
		/// <summary>
		/// Runs the work queued on the current dispatcher down to Background priority.
		/// </summary>
		public static void DoEvents() {
			DispatcherFrame frame = new DispatcherFrame();
			Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(delegate(object f) {
				((DispatcherFrame)f).Continue = false;
				return null;
			}), frame);
			Dispatcher.PushFrame(frame);
		}
	}
}
