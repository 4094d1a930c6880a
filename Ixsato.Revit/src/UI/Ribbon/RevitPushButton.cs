/*
 * Abstract base for a ribbon push button that is also the Revit command behind it. Calls through
 * the explicit IExternalCommand and IExternalCommandAvailability members forward to the protected
 * Execute and IsCommandAvailable. A subclass therefore supplies the command logic and may override
 * availability. The button's appearance lives in change-notifying properties that
 * RevitPushButtonGenerator copies onto the Revit button and refreshes on PropertyChanged.
 */
using Ixsato.Core;
using Ixsato.Revit.Extensions;
using Ixsato.Revit.Helpers;
using Ixsato.Revit.Services;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Windows.Media;

namespace Ixsato.Revit.UI.Ribbon
{
    [RevitRibbonItemGenerator(typeof(RevitPushButtonGenerator))]
    public abstract class RevitPushButton : RevitRibbonItem, IExternalCommand, IExternalCommandAvailability
    {
        #region private variables

        private string _ribbonCommandText;

        private string _ribbonCommandDescription;

        private string _ribbonCommandLongDescription;

        private ImageSource _ribbonImage;

        public ContextualHelp _contextualHelp;

        /// <summary>
        /// Shown by default; the generator copies this flag to the ribbon item's ShowText.
        /// </summary>
        private bool _ribbonshowText = true;

        #endregion

        #region protected methods

        /// <summary>
        /// Each subclass implements this, and it is reached from IExternalCommand.Execute. The
        /// message is passed by reference, so text written here comes back to the caller.
        /// </summary>
        protected abstract Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);

        #endregion

        #region public properties

        /// <summary>
        /// The running UI application, once the application service is initialized.
        /// </summary>
        public UIApplication Application => RevitApplicationService?.UIApplication;

        public virtual string RibbonCommandText
        {
            get => _ribbonCommandText;
            protected set
            {
                if (_ribbonCommandText == value)
                {
                    return;
                }

                _ribbonCommandText = value;
                OnPropertyChanged(nameof(RibbonCommandText));
            }
        }

        public virtual string RibbonCommandDescription
        {
            get => _ribbonCommandDescription;
            protected set
            {
                if (_ribbonCommandDescription == value)
                {
                    return;
                }

                _ribbonCommandDescription = value;
                OnPropertyChanged(nameof(RibbonCommandDescription));
            }
        }

        public virtual string RibbonCommandLongDescription
        {
            get => _ribbonCommandLongDescription;
            protected set
            {
                if (_ribbonCommandLongDescription == value)
                {
                    return;
                }

                _ribbonCommandLongDescription = value;
                OnPropertyChanged(nameof(RibbonCommandLongDescription));
            }
        }

        /// <summary>
        /// Unlike the text properties, this setter is public; the generator resizes whatever image
        /// is set to 16 and 32 pixels.
        /// </summary>
        public virtual ImageSource RibbonImage
        {
            get => _ribbonImage;
            set
            {
                if (_ribbonImage == value)
                {
                    return;
                }

                _ribbonImage = value;
                OnPropertyChanged(nameof(RibbonImage));
            }
        }

        public virtual bool RibbonShowText
        {
            get => this._ribbonshowText;
            set
            {
                if (_ribbonshowText == value)
                {
                    return;
                }

                _ribbonshowText = value;
                OnPropertyChanged(nameof(RibbonShowText));
            }
        }

        /// <summary>
        /// Unlike the other setters, this one has no equality check, so it raises PropertyChanged
        /// on every assignment and the generator re-applies the help each time.
        /// </summary>
        public virtual ContextualHelp ContextualHelp
        {
            /* ContextualHelp is a class, 
             * to prevent a modification on the getter and setter, we need to return and/or assign a copy of the property value.
            */

            get => this._contextualHelp.Clone();
            set
            {
                this._contextualHelp = value.Clone();
                OnPropertyChanged(nameof(ContextualHelp));
            }
        }

        #endregion

        #region Explicit implementations

        /// <summary>
        /// Explicit implementation, so subclasses expose only the protected Execute; the container
        /// forwards Revit's call through a cast to this interface.
        /// </summary>
        Result IExternalCommand.Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return Execute(commandData, ref message, elements);
        }

        bool IExternalCommandAvailability.IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        {
            return IsCommandAvailable(applicationData, selectedCategories);
        }

        #endregion

        #region virtual methods

        /// <summary>
        /// By default the command is available only when there is an active UI document whose
        /// Document is not linked. A null ActiveUIDocument or null Document fails the property
        /// pattern and gives false. Subclasses override this to narrow or widen the rule.
        /// </summary>
        protected virtual bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        {
            if (applicationData.ActiveUIDocument is { Document: { IsLinked: false } })
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
