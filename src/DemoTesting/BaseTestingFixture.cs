using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using DevExpress.DemoBase.DemoTesting;
using DevExpress.Xpf.DemoBase.Helpers;

namespace DevExpress.Xpf.DemoBase.DemoTesting {
	public delegate bool Condition();
	public delegate FrameworkElement GetFrameworkElementDelegate();

	/// <summary>
	/// Fails by throwing; AssertLog overrides Fail to log instead.
	/// </summary>
	public class Assert {
		public virtual void Fail(string message) {
			throw new Exception("Assertion failed: " + message);
		}
		public void IsTrue(bool condition) {
			IsTrue(condition, "expected true");
		}
		public void IsTrue(bool condition, string message) {
			if(!condition)
				Fail(message);
		}
		public void IsFalse(bool condition) {
			IsFalse(condition, "expected false");
		}
		public void IsFalse(bool condition, string message) {
			IsTrue(!condition, message);
		}
		public void IsNotNull(object value) {
			IsNotNull(value, "expected not null");
		}
		public void IsNotNull(object value, string message) {
			IsTrue(value != null, message);
		}
		public void AreSame(object expected, object actual) {
			AreSame(expected, actual, "expected the same object");
		}
		public void AreSame(object expected, object actual, string message) {
			IsTrue(ReferenceEquals(expected, actual), message);
		}
		public void AreEqual(object expected, object actual) {
			AreEqual(expected, actual, string.Format("expected {0}, got {1}", expected, actual));
		}
		public void AreEqual(object expected, object actual, string message) {
			IsTrue(Equals(expected, actual), message);
		}
	}

	/// <summary>
	/// Runs a script of actions on the root element's dispatcher, one after another in the order
	/// they were queued, including those queued while the script runs. Errors, from AssertLog or
	/// from an action that throws, go to the test service; at the end it is told the run is
	/// complete and the application shuts down.
	/// </summary>
	public abstract class BaseTestingFixture {
		readonly List<TestActionBase> actions = new List<TestActionBase>();
		int nextActionIndex;
		bool nextActionScheduled;
		IDemoTestService service;
		internal ConditionAction currentConditionAction;

		protected BaseTestingFixture() {
			Assert = new Assert();
			AssertLog = new AssertLog(this);
		}
		public FrameworkElement RootElementInstance { get; private set; }
		public Assert Assert { get; private set; }
		public AssertLog AssertLog { get; private set; }
		protected abstract void CreateActions();
		protected virtual void BeforeFinishTesting() {
		}
		public void AddAction(TestActionBase action) {
			action.ID = actions.Count;
			actions.Add(action);
		}
		public void AddSimpleAction(Action action) {
			AddAction(new SimpleAction(action));
		}
		public void AddEventAction(RoutedEvent routedEvent, FrameworkElement element, Action action) {
			AddEventAction(routedEvent, element, action, null);
		}
		public void AddEventAction(RoutedEvent routedEvent, FrameworkElement element, Action action, Condition startCondition) {
			AddAction(new EventAction(routedEvent, element, action, startCondition));
		}
		public void AddWaitApplicationIdleAction() {
			AddAction(new DispatcherBeginInvokeAction(DispatcherPriority.ApplicationIdle, null));
		}
		internal void Start(FrameworkElement rootElement, IDemoTestService service) {
			RootElementInstance = rootElement;
			this.service = service;
			rootElement.Dispatcher.UnhandledException += OnUnhandledException;
			CreateActions();
			ProcessNextAction();
		}
		/// <summary>
		/// The next action starts from the dispatcher queue, so the work that the previous one
		/// queued runs first.
		/// </summary>
		internal void ProcessNextAction() {
			if(nextActionScheduled)
				return;
			nextActionScheduled = true;
			RootElementInstance.Dispatcher.BeginInvoke(new Action(RunNextAction), DispatcherPriority.Background);
		}
		void RunNextAction() {
			nextActionScheduled = false;
			if(currentConditionAction != null) {
				ConditionAction conditionAction = currentConditionAction;
				if(!conditionAction.Condition()) {
					ProcessNextAction();
					return;
				}
				currentConditionAction = null;
				conditionAction.DoAction();
				return;
			}
			while(nextActionIndex < actions.Count) {
				TestActionBase action = actions[nextActionIndex++];
				if(action.StartCondition != null && !action.StartCondition())
					continue;
				action.Start(this);
				if(currentConditionAction != null)
					ProcessNextAction();
				return;
			}
			FinishTesting();
		}
		void FinishTesting() {
			RootElementInstance.Dispatcher.UnhandledException -= OnUnhandledException;
			try {
				BeforeFinishTesting();
			} catch(Exception e) {
				AddErrorToLog(e.ToString());
			}
			service.ReportTestingComplete();
			Application.Current.Shutdown();
		}
		/// <summary>
		/// An action that throws is logged as an error, and the script goes on with the next one.
		/// </summary>
		void OnUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e) {
			AddErrorToLog(e.Exception.ToString());
			e.Handled = true;
			ProcessNextAction();
		}
		public void UpdateLayoutAndDoEvents() {
			RootElementInstance.UpdateLayout();
			DispatcherHelper.DoEvents();
		}
		public void AddErrorToLog(string message) {
			service.ReportError(message);
		}
	}
}
