using System;

namespace Ixsato.UI.WPF.Windows
{
    /// <summary>
    /// Base window of the add-ins. It can stand in a using block: disposing it closes it if it is
    /// still open.
    /// </summary>
    public class Window : System.Windows.Window, IDisposable
    {
        private bool _closed;

        protected override void OnClosed(EventArgs e)
        {
            _closed = true;
            base.OnClosed(e);
        }

        public void Dispose()
        {
            if (!_closed)
            {
                Close();
            }
        }
    }
}
