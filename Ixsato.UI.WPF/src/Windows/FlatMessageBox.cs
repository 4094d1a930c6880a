using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Ixsato.UI.WPF.Windows
{
    /// <summary>
    /// Message boxes of the add-ins. The answer is a bool? like a dialog result, so callers need
    /// no WPF type to call a box: true for OK.
    /// </summary>
    public static class FlatMessageBox
    {
        /// <summary>
        /// When set, the boxes go here instead of to the screen: it gets the text and returns the
        /// answer. A host that shows no WPF window (the Revit stand-in runner, tests) sets it.
        /// </summary>
        public static Func<string, bool?> Sink { get; set; }

        /// <summary>
        /// Shows the text as an error with an OK button and returns the user's answer.
        /// </summary>
        public static bool? ShowError(string message)
        {
            var sink = Sink;
            return sink != null ? sink(message) : ShowErrorBox(message);
        }

        // Kept apart so that ShowError compiles where WPF cannot be loaded and a sink is set.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool? ShowErrorBox(string message)
        {
            return MessageBox.Show(message, "Error", MessageBoxButton.OK, MessageBoxImage.Error) == MessageBoxResult.OK;
        }
    }
}
