namespace Ixsato.Core.Listening;

/// <summary>
/// This is a delegate that represents a method that handles notifications from a specified type of
/// notifier object.
/// </summary>
/// <typeparam name="TNofitier">The type parameter TNofitier represents the type of the sender or object that triggers the
/// notification event.</typeparam>
public delegate void NotificationHandler<in TNofitier>(TNofitier sender, NotificationEventArgs args);
