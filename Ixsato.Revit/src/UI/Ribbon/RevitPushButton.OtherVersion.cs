/*
 * Defines the abstract base for ribbon push buttons that are also Revit external commands. Revit's
 * Execute and IsCommandAvailable calls arrive through explicit interface members and are forwarded
 * to protected methods that subclasses override. The remaining properties describe the button's
 * text, tooltip, long description, image, text visibility and contextual help. Each raises
 * PropertyChanged, so a generator can push updates to the ribbon.
 */
using System.Windows.Media;
using Ixsato.Revit.Extensions;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Ixsato.Revit.UI.Ribbon;

[RevitRibbonItemGenerator(typeof(RevitPushButtonGenerator))]
public abstract class RevitPushButton : RevitRibbonItem,
    IExternalCommand,
    IExternalCommandAvailability
{
    #region IExternalCommand

    Result IExternalCommand.Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        => Execute(commandData, ref message, elements);

    /// <summary>
    /// Subclasses implement the command body here; Revit reaches it through the explicit
    /// IExternalCommand member above.
    /// </summary>
    protected abstract Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);

    #endregion
    #region IExternalCommandAvailability

    bool IExternalCommandAvailability.IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        => IsCommandAvailable(applicationData, selectedCategories);

    /// <summary>
    /// Available only when an active UI document exists and its document is not linked; a null
    /// ActiveUIDocument yields false.
    /// </summary>
    protected virtual bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        => (applicationData.ActiveUIDocument?.Document is Document document && !document.IsLinked);

    #endregion
    #region Public properties

    private string _ribbonCommandText;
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

    private string _ribbonCommandDescription;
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
    
    private string _ribbonCommandLongDescription;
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

    private ImageSource _ribbonImage;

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

    /// <summary>
    /// Defaults to true, so text is shown unless something turns it off.
    /// </summary>
    private bool _ribbonshowText = true;
    public virtual bool RibbonShowText
    {
        get => _ribbonshowText;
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
    public ContextualHelp _contextualHelp;
    /// <summary>
    /// Goes through Clone on both get and set instead of handing out the stored instance. Unlike
    /// the other setters, it raises PropertyChanged on every assignment, with no equality check.
    /// </summary>
    public virtual ContextualHelp ContextualHelp
    {
        get => _contextualHelp.Clone();
        set
        {
            _contextualHelp = value.Clone();
            OnPropertyChanged(nameof(ContextualHelp));
        }
    }

    #endregion
}
