/*
 * Defines the kinds of steps a testing fixture runs one after another. Each action stores a
 * delegate, and Start records the fixture. The subclass decides when DoAction fires: immediately,
 * on a routed event, on a timer tick, through the dispatcher queue, or after layout is flushed.
 * DoAction runs the delegate and then calls the fixture's ProcessNextAction, which is how the
 * chain advances. An action that never reaches DoAction leaves the sequence waiting.
 * ConditionAction instead registers itself with the fixture and leaves running it to the fixture.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace DevExpress.Xpf.DemoBase.DemoTesting
{
	public abstract class TestActionBase
	{
		internal int ID { get; set; }
		internal Condition StartCondition { get; private set; }
		private Action Action { get; set; }
		protected TestActionBase(Action action) : this(action, null) {}
		protected TestActionBase(Action action, Condition startCondition)
		{
			Action = action;
			StartCondition = startCondition;
		}
		private BaseTestingFixture fixture;
		public virtual void Start(BaseTestingFixture fixture)
		{
			this.fixture = fixture;
		}
		/// <summary>
		/// Start must run first, because fixture is assigned only there. A null delegate just
		/// advances the fixture. If the delegate throws, ProcessNextAction is skipped.
		/// </summary>
		public void DoAction()
		{
			if (Action != null)
				Action();
			fixture.ProcessNextAction();
		}
	}
	public class SimpleAction : TestActionBase
	{
		public SimpleAction(Action action) : base(action) { }
		public override void Start(BaseTestingFixture fixture) {
			base.Start(fixture);
			DoAction();
		}
	}
	public class ConditionAction : TestActionBase
	{
		public Condition Condition { get; private set; }
		public ConditionAction(Condition condition, Action action)
			: base(action)
		{
			Condition = condition;
		}
		public override void Start(BaseTestingFixture fixture)
		{
			base.Start(fixture);
			// Does not call DoAction. The fixture keeps this action as currentConditionAction and
			// decides when to run it.
			fixture.currentConditionAction = this;
		}
	}
	public abstract class EventActionBase : TestActionBase
	{
		protected abstract void UnsubscribeEvent();
		protected abstract void SubscribeEvent();
		protected EventActionBase(Action action) : base(action) { }
		protected EventActionBase(Action action, Condition startCondition)
			: base(action, startCondition) { }
		public override void Start(BaseTestingFixture fixture)
		{
			base.Start(fixture);
			SubscribeEvent();
		}
		/// <summary>
		/// Unsubscribing before DoAction makes the handler fire once, so a repeated event or tick
		/// cannot advance the fixture twice.
		/// </summary>
		protected void OnEvent(object sender, EventArgs e)
		{
			UnsubscribeEvent();
			DoAction();
		}
	}
	public class EventAction: EventActionBase
	{
		private RoutedEvent routedEvent;
		private FrameworkElement element;
		private GetFrameworkElementDelegate getElementDelegate;
		public EventAction(RoutedEvent routedEvent, FrameworkElement element, Action action, Condition startCondition)
			: base(action, startCondition)
		{

			this.element = element;
			// The given element is wrapped in a delegate, so both constructors share the same
			// subscription path.
			Initialize(routedEvent, () => element);
		}
		public EventAction(RoutedEvent routedEvent, GetFrameworkElementDelegate getElementDelegate, Action action, Condition startCondition)
			: base(action, startCondition)
		{
			Initialize(routedEvent, getElementDelegate);
		}
		void Initialize(RoutedEvent routedEvent, GetFrameworkElementDelegate getElementDelegate) {
			this.routedEvent = routedEvent;
			this.getElementDelegate = getElementDelegate;
		}
		protected override void SubscribeEvent() {
			// The element is resolved through the delegate both when subscribing and when
			// unsubscribing. With the delegate constructor, the element is looked up when the
			// action starts rather than when it is created.
			getElementDelegate().AddHandler(routedEvent, new RoutedEventHandler(OnEvent));
		}
		protected override void UnsubscribeEvent() {
			getElementDelegate().RemoveHandler(routedEvent, new RoutedEventHandler(OnEvent));
		}
	}
	public class DispatcherTimerAction: EventActionBase
	{
		private readonly DispatcherPriority priority;
		private readonly TimeSpan interval;
		DispatcherTimer timer;
		public DispatcherTimerAction(TimeSpan interval, Action action)
			: this(DispatcherPriority.Background, interval, action) { }
		public DispatcherTimerAction(DispatcherPriority priority, TimeSpan interval, Action action)
			: base(action) {
			this.priority = priority;
			this.interval = interval;
			}
		protected override void SubscribeEvent()
		{
			// A new timer is created on each start. Its first tick comes one interval later, and
			// OnEvent stops it, so it fires once.
			timer = new DispatcherTimer(priority);
			timer.Interval = interval;
			timer.Tick += OnEvent;
			timer.Start();
		}
		protected override void UnsubscribeEvent()
		{
			timer.Tick -= OnEvent;
			timer.Stop();
		}
	}
	public class DispatcherBeginInvokeAction: TestActionBase
	{
		readonly DispatcherPriority priority;
		public DispatcherBeginInvokeAction(DispatcherPriority priority, Action action) : base(action) { this.priority = priority; }
		public override void Start(BaseTestingFixture fixture) {
			base.Start(fixture);
			// The action is queued on the root element's dispatcher at the given priority. It
			// therefore runs after any higher-priority work already waiting there.
			fixture.RootElementInstance.Dispatcher.BeginInvoke(new ThreadStart(() => DoAction()), priority);
		}
	}
	public class UpdateLayoutAndDoEventsAction : TestActionBase {
		public UpdateLayoutAndDoEventsAction(Action action) : base(action) { }
		public override void Start(BaseTestingFixture fixture) {
			base.Start(fixture);
			// Flushes layout and pending events first, so the delegate sees an up-to-date UI.
			fixture.UpdateLayoutAndDoEvents();
			DoAction();
		}
	}
}
