/*
 * Raises _changed with this file as sender, skipped when no handler is attached.
 */
using System;

namespace Ixsato.Licence.Common.Licence
{
    public partial class TokenFile
    {
        private void OnChanged(EventArgs e)
        {
            _changed?.Invoke(this, e);
        }
    }
}
