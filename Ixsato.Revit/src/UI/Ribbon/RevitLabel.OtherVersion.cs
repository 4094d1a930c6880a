/*
 * Defines an abstract ribbon label whose Text is set by subclasses, and a generator that creates
 * an AdWindows RibbonLabel for it. The label's text follows the model through a WPF binding, so no
 * PropertyChanged handler is attached.
 */
using System;
using System.Security.Policy;
using Autodesk.Windows;
using System.Windows.Data;

namespace Ixsato.Revit.UI.Ribbon;

[RevitRibbonItemGenerator(typeof(RevitLabelGenerator))]
public abstract class RevitLabel : RevitRibbonItem
{
    
    #region Public properties
    private string _text;
    /// <summary>
    /// The setter is protected, so only subclasses choose the text; equal values raise no
    /// notification.
    /// </summary>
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

internal sealed class RevitLabelGenerator : RevitRibbonItemGenerator
{
    #region Private properties

    private RevitLabel RevitLabel => (RevitLabel)RevitRibbonItem;

    private RibbonLabel RibbonLabelBase => (RibbonLabel)RibbonItemBase;

    #endregion

    #region Internal methods

    internal override RibbonItem GenerateRibbonItemBase()
        => new RibbonLabel();

    internal override Autodesk.Revit.UI.RibbonItemData GenerateRibbonItemData()
        => throw new NotImplementedException();

    /// <summary>
    /// Only Text is bound; the binding listens to the model's PropertyChanged, so later Text
    /// changes reach the label without extra code.
    /// </summary>
    internal override void ConfigureRibbonItem()
    {
        RibbonLabelBase.TextBinding = new Binding { Source = RevitLabel, Path = new System.Windows.PropertyPath(nameof(RevitLabel.Text)) };
        }

    internal override GeneratorMethodType GeneratorMethodType { get; } = GeneratorMethodType.AdWindows_Generator;

    #endregion
}
