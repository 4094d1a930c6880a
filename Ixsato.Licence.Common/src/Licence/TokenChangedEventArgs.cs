using System;

namespace Ixsato.Licence.Common.Licence
{
    /// <summary>
    /// Carries the origin and the category of a token change; both are fixed at construction.
    /// </summary>
    public class TokenChangedEventArgs : EventArgs
    {
        public TokenChangedEventArgs(ChangeOrigin changeOrigin, ChangeCategory changeCategory)
        {
            ChangeOrigin = changeOrigin;
            ChangeCategory = changeCategory;
        }

        public ChangeOrigin ChangeOrigin { get; }

        public ChangeCategory ChangeCategory { get; }
    }
}
