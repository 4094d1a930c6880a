namespace Ixsato.Core.Listening;

using System;

/// <summary>
/// Marks a method of a listener, taking one <see cref="NotificationEventArgs"/>, that receives the
/// notifications of the objects it listens to.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class NotificationHandlerAttribute : Attribute
{
}
