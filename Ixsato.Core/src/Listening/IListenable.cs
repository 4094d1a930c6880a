namespace Ixsato.Core.Listening;

using System.ComponentModel;

/// <summary>
/// The listening side of a notifier: handlers and listeners subscribe to its named events.
/// </summary>
/// <typeparam name="TNofifier">The type of the notifier, sender of the events.</typeparam>
public interface IListenable<out TNofifier> : INotifyPropertyChanged
{
	/// <summary>
	/// Adds a handler called when the event with the given name is raised.
	/// </summary>
	void AddHandler(string eventName, NotificationHandler<TNofifier> eventHandler);

	void RemoveHandler(string eventName, NotificationHandler<TNofifier> eventHandler);

	/// <summary>
	/// Adds a listener, held weakly: its methods marked with <see cref="NotificationHandlerAttribute"/>
	/// receive every event.
	/// </summary>
	void AddListener(object listener);

	void RemoveListener(object listener);

	/// <summary>
	/// Adds a handler called when the given property changes (the event "&lt;property&gt;Changed").
	/// </summary>
	void AddPropertyChangedHandler(string propertyName, NotificationHandler<TNofifier> eventHandler);

	void RemovePropertyChangedHandler(string propertyName, NotificationHandler<TNofifier> eventHandler);
}
