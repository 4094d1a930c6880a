using Ixsato.UI.WPF.Windows;

namespace Ixsato.Revit.QuadriConnector.Core
{
    internal static class StateStepBaseExtension
    {
        /// <summary>
        /// Shows the state's error on the UI thread (kept apart from the steps, since a runtime without WPF cannot
        /// compile this call).
        /// </summary>
        internal static void ShowError(this DB.StateStepBase state)
        {
            state.UIDispatcher.Invoke(
                delegate ()
                {
                    return FlatMessageBox.ShowError(state.Exception.Message);
                });
        }
    }
}
