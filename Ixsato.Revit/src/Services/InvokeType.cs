/*
 * Selects where the context service's Start and Invoke methods run their work.
 */
namespace Ixsato.Revit.Services
{

    public enum InvokeType
    {
        MainDispatcher,
        WorkDispatcher,
        MainDispatcherCommand,
        Asynchrone,
    }
}
