namespace Ixsato.Core.Listening;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using Helpers;

/// <summary>
/// Base of the objects that raise named notifications: handlers are called for their event name,
/// weakly held listeners for every event, and a property change raises PropertyChanged and the
/// event "&lt;property&gt;Changed".
/// </summary>
/// <typeparam name="TNofifier">The type of the sender given to the handlers.</typeparam>
public abstract class ListenableBase<TNofifier> : IListenable<TNofifier>, IDisposable
{
	private readonly object _lock = new();
	private readonly Dictionary<string, List<NotificationHandler<TNofifier>>> _handlers = new();
	private readonly List<WeakReference> _listeners = new();
	private readonly object _propertyLock = new();
	private Notifier _eventNotifier;

	public event PropertyChangedEventHandler PropertyChanged;

	/// <summary>
	/// Raises the notifications of this object.
	/// </summary>
	protected Notifier EventNotifier => _eventNotifier ??= new Notifier(this);

	/// <summary>
	/// Returns the sender of the notifications: this object when it is a <typeparamref name="TNofifier"/>.
	/// </summary>
	protected virtual TNofifier OnGetNotifier() => this is TNofifier notifier ? notifier : default;

	public void AddHandler(string eventName, NotificationHandler<TNofifier> eventHandler)
	{
		lock (_lock)
		{
			if (!_handlers.TryGetValue(eventName, out var list))
				_handlers.Add(eventName, list = new List<NotificationHandler<TNofifier>>());
			list.Add(eventHandler);
		}
	}

	public void RemoveHandler(string eventName, NotificationHandler<TNofifier> eventHandler)
	{
		lock (_lock)
		{
			if (_handlers.TryGetValue(eventName, out var list))
				list.Remove(eventHandler);
		}
	}

	public void AddPropertyChangedHandler(string propertyName, NotificationHandler<TNofifier> eventHandler)
		=> AddHandler(propertyName + "Changed", eventHandler);

	public void RemovePropertyChangedHandler(string propertyName, NotificationHandler<TNofifier> eventHandler)
		=> RemoveHandler(propertyName + "Changed", eventHandler);

	public void AddListener(object listener)
	{
		lock (_lock)
		{
			_listeners.Add(new WeakReference(listener));
		}
	}

	public void RemoveListener(object listener)
	{
		lock (_lock)
		{
			_listeners.RemoveAll(w => !w.IsAlive || ReferenceEquals(w.Target, listener));
		}
	}

	/// <summary>
	/// Raises PropertyChanged and the event "&lt;property&gt;Changed" for each name.
	/// </summary>
	protected void NotifyPropertiesChanged(params string[] propertyNames)
	{
		foreach (var propertyName in propertyNames)
		{
			PropertyChanged?.Invoke(OnGetNotifier(), new PropertyChangedEventArgs(propertyName));
			EventNotifier.RaiseEvent(propertyName + "Changed");
		}
	}

	/// <summary>
	/// Gets the value of the backing field, created by <paramref name="initializer"/> when it is not
	/// initialized yet (null, unless <paramref name="isInitialized"/> says otherwise).
	/// </summary>
	/// <param name="synchronized">Whether the creation runs under a lock, so it runs once only.</param>
	protected T GetProperty<T>(ref T backingField, Func<T> initializer, Func<bool> isInitialized,
		ValueChangedEventHandler<T> onInitialized, bool synchronized)
	{
		if (isInitialized?.Invoke() ?? backingField is not null)
			return backingField;
		if (!synchronized)
			return _initialize(ref backingField, initializer, onInitialized);
		lock (_propertyLock)
		{
			if (isInitialized?.Invoke() ?? backingField is not null)
				return backingField;
			return _initialize(ref backingField, initializer, onInitialized);
		}
	}

	private static T _initialize<T>(ref T backingField, Func<T> initializer, ValueChangedEventHandler<T> onInitialized)
	{
		backingField = initializer();
		onInitialized?.Invoke(backingField);
		return backingField;
	}

	/// <summary>
	/// Stores a new value when it differs from the current one and is valid: calls
	/// <paramref name="beforeChange"/> with the old value, <paramref name="onChanged"/> with the new
	/// one, and notifies the change. Returns the value held afterwards.
	/// </summary>
	protected T UpdateProperty<T>(ref T backingField, T newValue, ValueChangedEventHandler<T> onChanged = null,
		ValueChangedEventHandler<T> beforeChange = null, ValidateValueEventHandler<T> validateValue = null,
		bool notifyPropertyChanged = true, [CallerMemberName] string propertyName = null)
	{
		if (validateValue is not null && !validateValue(newValue, out newValue))
			return backingField;
		if (EqualityComparer<T>.Default.Equals(backingField, newValue))
			return backingField;
		beforeChange?.Invoke(backingField);
		backingField = newValue;
		onChanged?.Invoke(newValue);
		if (notifyPropertyChanged)
			NotifyPropertiesChanged(propertyName);
		return backingField;
	}

	/// <summary>
	/// Drops every handler, listener and PropertyChanged subscriber.
	/// </summary>
	protected void Clean()
	{
		lock (_lock)
		{
			_handlers.Clear();
			_listeners.Clear();
		}
		PropertyChanged = null;
	}

	public void Dispose() => Clean();

	private void _raise(string eventName, object argument, Action<object> responseCallback)
	{
		List<NotificationHandler<TNofifier>> handlers;
		List<WeakReference> listeners;
		lock (_lock)
		{
			handlers = _handlers.TryGetValue(eventName, out var list) ? list.ToList() : new();
			_listeners.RemoveAll(w => !w.IsAlive);
			listeners = _listeners.ToList();
		}

		var sender = OnGetNotifier();
		foreach (var handler in handlers)
			handler(sender, new NotificationEventArgs(eventName, argument, () => RemoveHandler(eventName, handler), responseCallback));

		foreach (var reference in listeners)
		{
			var listener = reference.Target;
			if (listener is null)
				continue;
			var args = new NotificationEventArgs(eventName, argument, () => RemoveListener(listener), responseCallback);
			foreach (var method in listener.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				         .Where(m => m.IsDefined(typeof(NotificationHandlerAttribute))))
				method.Invoke(listener, [args]);
		}
	}

	/// <summary>
	/// Raises the notifications of a <see cref="ListenableBase{TNofifier}"/>.
	/// </summary>
	protected sealed class Notifier
	{
		private readonly ListenableBase<TNofifier> _owner;

		internal Notifier(ListenableBase<TNofifier> owner) => _owner = owner;

		/// <summary>
		/// Calls the handlers of the event, then every listener.
		/// </summary>
		public void RaiseEvent(string eventName, object argument = null, Action<object> responseCallback = null)
			=> _owner._raise(eventName, argument, responseCallback);

		public Task<object> RaiseEventAsync(string eventName, int timeout = -1) => RaiseEventAsync<object>(eventName, timeout);

		/// <summary>
		/// Raises the event and waits for the first response; throws TimeoutException when none comes
		/// within <paramref name="timeout"/> milliseconds (-1 waits forever).
		/// </summary>
		public async Task<T> RaiseEventAsync<T>(string eventName, int timeout = -1)
		{
			var response = new TaskCompletionSource<T>();
			RaiseEvent(eventName, null, r => response.TrySetResult((T)r));
			if (await Task.WhenAny(response.Task, Task.Delay(timeout)) != response.Task)
				throw new TimeoutException($"No response to {eventName}");
			return await response.Task;
		}
	}
}
