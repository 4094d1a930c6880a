namespace Ixsato.Core.Helpers;

// ================== DELEGATES ==================

/// <summary>
///   This is a delegate that represents an event handler for a change in a property value.
/// </summary>
public delegate void ValueChangedEventHandler<in T>(T currentValue);

/// <summary>
///   This is a delegate that represents an event handler for a change in a property value.
/// </summary>
public delegate void OldValueChangedEventHandler<in T>(T oldValue, T newValue);

/// <summary>
/// This is a delegate that represents a method that can be used to validate a property value before
/// it is set.
/// </summary>
public delegate bool ValidateValueEventHandler<T>(T requestedValue, out T validatedValue);
