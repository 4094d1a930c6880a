namespace Ixsato.Core.Listening;

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using Helpers;
using JetBrains.Annotations;

/// <summary>
/// Notification class for the group of property and event handlers
/// </summary>
public sealed class Listenable<TNofifier>(TNofifier notifier) : ListenableBase<TNofifier>, INotifier
	where TNofifier : INotifyPropertyChanged
{
	/// <summary>
	/// Wraps a notifier so that others can subscribe through Notifications without getting the
	/// members that raise events. Until Dispose, OnGetNotifier returns this value.
	/// </summary>
	private TNofifier _notifier = notifier;
	/// <summary>
	/// Notifications creates this lazily, and Dispose drops it. Reading Notifications after Dispose
	/// creates a new EventListener over this same instance.
	/// </summary>
	private EventListener _readOnlyListener;

	/// <summary>
	/// Readn-only listener
	/// </summary>
	public IListenable<TNofifier> Notifications { get { return _readOnlyListener ??= new EventListener(this); } }

	/// <summary>
	/// Returns the notifier
	/// </summary>
	[PublicAPI]
	protected override TNofifier OnGetNotifier()
	{
		// After Dispose this returns default.
		return _notifier;
	}

	/// <summary>
	/// Notifies that values of all specified properties are changed.
	/// </summary>
	public new void NotifyPropertiesChanged(params string[] propertyNames)
	{
		base.NotifyPropertiesChanged(propertyNames);
	}

	/// <summary>
	/// Notifies that value of given property is changed.
	/// </summary>
	public new void NotifyPropertyChanged([CallerMemberName][NotNull] string propertyName = null)
	{
		// The single name is passed to the plural base method. When the argument is omitted,
		// CallerMemberName supplies the calling member's name.
		base.NotifyPropertiesChanged(propertyName);
	}

	/// <summary>
	/// Gets the value of the specified property, using the backing field as storage.
	/// If no value has been stored yet, new value is created by calling the initializer function.
	/// </summary>
	/// <param name="backingField">Reference to the field that stores property value.</param>
	/// <param name="initializer">Function for creating new property value.</param>
	/// <param name="isInitialized"></param>
	/// <param name="onInitialized">Event handler that is triggered when new value is created by the initializer.</param>
	/// <returns>Property value.</returns>
	[CanBeNull]
	[PublicAPI]
	public new T GetProperty<T>(
		ref T backingField,
		[NotNull] Func<T> initializer,
		[CanBeNull] Func<bool> isInitialized = null,
		[CanBeNull] ValueChangedEventHandler<T> onInitialized = null)
	{
		// Differs from the call it wraps only by the fixed true passed as the last argument.
		return GetProperty(
			ref backingField,
			initializer,
			isInitialized,
			onInitialized,
			true);
	}

	/// <summary>
	/// Attempts to change the value of the specified property.
	/// Function verifies if the property value actually changed, stores the new value into the backing field,
	/// triggers appropriate events, and optionally notifies the object listeners.
	/// </summary>
	/// <param name="backingField">Reference to the field that stores property value.</param>
	/// <param name="newValue">New property value.</param>
	/// <param name="onChanged">Change notification handler.</param>
	/// <param name="beforeChange">Changing notification handler.</param>
	/// <param name="validateValue">Function for checking if the value is valid</param>
	/// <param name="notifyPropertyChanged">If property should be notified after change</param>
	/// <param name="propertyName">Name of property that is changed.</param>
	/// <returns>true if value of the property has been changed; false otherwise.</returns>
	[CanBeNull]
	[PublicAPI]
	public new T UpdateProperty<T>(
		ref T backingField,
		T newValue,
		[CanBeNull] ValueChangedEventHandler<T> onChanged = null,
		[CanBeNull] ValueChangedEventHandler<T> beforeChange = null,
		[CanBeNull] ValidateValueEventHandler<T> validateValue = null,
		bool notifyPropertyChanged = true,
		[CallerMemberName][NotNull] string propertyName = null)
	{
		return base.UpdateProperty(
			ref backingField,
			newValue,
			onChanged,
			beforeChange,
			validateValue,
			notifyPropertyChanged,
			propertyName);
	}

	/// <summary>
	/// Raises event with given name and sender set to this class
	/// </summary>
	/// <param name="eventName">Name of the event to raise</param>
	/// <param name="responseCallback">Callback function to invoke upon receiving a response</param>
	[PublicAPI]
	public void RaiseEvent(string eventName, Action<object> responseCallback = null)
	{
		// The second argument is always null here, and responseCallback is passed through
		// unchanged.
		EventNotifier.RaiseEvent(eventName, null, responseCallback);
	}

	/// <summary>
	/// Raises event with given name and sender set to this class and waits for the response asynchronously
	/// </summary>
	/// <param name="eventName">Name of the event to raise</param>
	/// <param name="timeout"></param>
	[PublicAPI]
	public Task<object> RaiseEventAsync(string eventName, int timeout = -1)
	{
		return EventNotifier.RaiseEventAsync(eventName, timeout);
	}

	/// <summary>
	/// Raises event with given name and sender set to this class and waits for the response asynchronously
	/// </summary>
	/// <param name="eventName">Name of the event to raise</param>
	/// <param name="timeout"></param>
	[PublicAPI, CanBeNull]
	public new Task<T> RaiseEventAsync<T>(string eventName, int timeout = -1)
	{
		return EventNotifier.RaiseEventAsync<T>(eventName, timeout);
	}

	public new void Dispose()
	{
		// The notifier and the cached read-only listener are cleared before Clean runs.
		// Subscriptions made earlier through EventListener were added on this instance, so Clean
		// is the call that acts on them.
		_notifier = default;
		_readOnlyListener = null;
		Clean();
	}

	/// <summary>
	/// Read-only listener
	/// </summary>
	private sealed class EventListener(Listenable<TNofifier> notifier) : IListenable<TNofifier>
	{
		/// <summary>
		/// EventListener holds no state of its own. Every member forwards to the owning Listenable,
		/// so subscribing or unsubscribing through either object has the same effect.
		/// </summary>
		event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
		{
			// A handler added here is attached to the owner's PropertyChanged event itself, so it
			// can be removed through the owner as well.
			add => notifier.PropertyChanged += value;
			remove => notifier.PropertyChanged -= value;
		}

		void IListenable<TNofifier>.AddHandler(string eventName, NotificationHandler<TNofifier> eventHandler)
		{
			notifier.AddHandler(eventName, eventHandler);
		}

		void IListenable<TNofifier>.AddListener(object listener)
		{
			notifier.AddListener(listener);
		}

		void IListenable<TNofifier>.AddPropertyChangedHandler(string propertyName, NotificationHandler<TNofifier> eventHandler)
		{
			notifier.AddPropertyChangedHandler(propertyName, eventHandler);
		}

		void IListenable<TNofifier>.RemoveHandler(string eventName, NotificationHandler<TNofifier> eventHandler)
		{
			notifier.RemoveHandler(eventName, eventHandler);
		}

		void IListenable<TNofifier>.RemoveListener(object listener)
		{
			notifier.RemoveListener(listener);
		}

		void IListenable<TNofifier>.RemovePropertyChangedHandler(string propertyName, NotificationHandler<TNofifier> eventHandler)
		{
			notifier.RemovePropertyChangedHandler(propertyName, eventHandler);
		}
	}
}
