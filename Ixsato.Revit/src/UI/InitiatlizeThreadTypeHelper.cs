/*
 * Maps each InitiatlizeThreadType value onto the InvokeType used to dispatch work: main thread to
 * the main dispatcher, work thread to the work dispatcher, asynchronous to asynchronous.
 */
using Ixsato.Revit.Services;
using System;

namespace Ixsato.Revit.UI
{
    internal static class InitiatlizeThreadTypeHelper
    {
        internal static InvokeType ToInvokeType(this InitiatlizeThreadType initiatlizeThreadType)
		{
			switch (initiatlizeThreadType)
			{
				case InitiatlizeThreadType.MainThread:
					return InvokeType.MainDispatcher;

				case InitiatlizeThreadType.WorkThread:
					return InvokeType.WorkDispatcher;

				case InitiatlizeThreadType.AsynchroneThread:
					return InvokeType.Asynchrone;

				// Any other value, such as an undefined integer cast to the enum, throws
				// ArgumentException.
				default:
					throw new ArgumentException("initiatlizeThreadType is invalid");
			}
		}
    }
}
