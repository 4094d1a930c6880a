namespace Ixsato.Core.Listening;

using System;
using System.Threading.Tasks;

/// <summary>
/// The raising side of a notifier.
/// </summary>
public interface INotifier
{
	/// <summary>
	/// Raises the named event; a handler's response goes to <paramref name="responseCallback"/>.
	/// </summary>
	void RaiseEvent(string eventName, Action<object> responseCallback = null);

	/// <summary>
	/// Raises the named event and waits for the first response; throws TimeoutException when none
	/// comes within <paramref name="timeout"/> milliseconds (-1 waits forever).
	/// </summary>
	Task<object> RaiseEventAsync(string eventName, int timeout = -1);

	Task<T> RaiseEventAsync<T>(string eventName, int timeout = -1);
}
