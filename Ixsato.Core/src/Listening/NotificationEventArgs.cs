namespace Ixsato.Core.Listening;

using System;

/// <summary>
/// Data of a named notification.
/// </summary>
public class NotificationEventArgs : EventArgs
{
	private readonly Action _detach;
	private readonly Action<object> _responseCallback;

	public NotificationEventArgs(string eventName, object argument, Action detach, Action<object> responseCallback)
	{
		EventName = eventName;
		Argument = argument;
		_detach = detach;
		_responseCallback = responseCallback;
	}

	/// <summary>
	/// Gets the name of the event.
	/// </summary>
	public string EventName { get; }

	/// <summary>
	/// Gets the argument given by the raiser, can be null.
	/// </summary>
	public object Argument { get; }

	/// <summary>
	/// Removes the handler or listener being called, so it receives no further event.
	/// </summary>
	public void Detach() => _detach();

	/// <summary>
	/// Sends a response back to the raiser.
	/// </summary>
	public void Respond(object response) => _responseCallback?.Invoke(response);
}
