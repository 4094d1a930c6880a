/*
 * Abstract base for a ribbon label that holds one text value. The setter is open only to
 * subclasses and raises PropertyChanged only when the text actually changes, which the label
 * generator's binding picks up.
 */
using Ixsato.Core;
using Ixsato.Core.Extensions;
using Ixsato.Revit.Services;

namespace Ixsato.Revit.UI.Ribbon
{
    [RevitRibbonItemGenerator(typeof(RevitLabelGenerator))]
    public abstract class RevitLabel : RevitRibbonItem
    {
        #region private variables

        private string _text;

        #endregion

        #region public properties

        public virtual string Text
        {
            get => _text;
            protected set
            {
                if (_text == value)
                {
                    return;
                }

                _text = value;
                OnPropertyChanged(nameof(Text));
            }
        }

        #endregion
    }
}
