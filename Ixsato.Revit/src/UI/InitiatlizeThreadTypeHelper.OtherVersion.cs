/*
 * Maps each InitiatlizeThreadType value to the InvokeType of the matching dispatcher: MainThread
 * to MainDispatcher, WorkThread to WorkDispatcher, AsynchroneThread to Asynchrone; any other value
 * throws ArgumentException.
 */
using System;
using Ixsato.Revit.Services;

namespace Ixsato.Revit.UI;

static class InitiatlizeThreadTypeHelper
{
    #region Public methods

    internal static InvokeType ToInvokeType(this InitiatlizeThreadType initiatlizeThreadType)
        => initiatlizeThreadType switch {
            InitiatlizeThreadType.MainThread => InvokeType.MainDispatcher,
            InitiatlizeThreadType.WorkThread => InvokeType.WorkDispatcher,
            InitiatlizeThreadType.AsynchroneThread => InvokeType.Asynchrone,
            _ => throw new ArgumentException("initiatlizeThreadType is invalid")
        };

    #endregion
}
