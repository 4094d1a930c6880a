/*
 * Builds a Revit PushButton for a RevitPushButton model by emitting, at run time, a small
 * assembly. Its one public type derives from RevitPushButtonContainer<T> for the model type and
 * carries a manual Transaction attribute. GenerateRibbonItemData points Revit at that assembly's
 * file path and type name, and GenerateContainer instantiates the loaded type. ConfigureRibbonItem
 * sets the same type as the availability class, pushes the model's text, images and help to the
 * button, and subscribes to later changes. InitializeItem hides the button, and it only becomes
 * visible at the end of ConfigureRibbonItem.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using Ixsato.Revit.Extensions;
using Ixsato.Revit.Helpers;
using Autodesk.Revit.UI;
using Autodesk.Windows;
using RibbonButton = Autodesk.Revit.UI.RibbonButton;
using RibbonItem = Autodesk.Revit.UI.RibbonItem;
using AvdRibbonItem = Autodesk.Windows.RibbonItem;
using System.ComponentModel;
using Autodesk.Revit.Attributes;
using System.Reflection.Emit;
using System.Reflection;
using Ixsato.Core;
using System.Threading;
using System.Security.Principal;

namespace Ixsato.Revit.UI.Ribbon;

internal sealed class RevitPushButtonGenerator : RevitRibbonItemGenerator
{
    #region Private constants

    /// <summary>
    /// Includes a new Guid, so each generator instance gets its own assembly name and file in the
    /// temp folder.
    /// </summary>
    private readonly string _dynamicContainerAsssemblyName = $"IxsatoRevit_PushButtonAssembly_{Guid.NewGuid()}";
    private readonly string _dynamicContainerTypeName = typeof(RevitPushButtonContainer<>).Namespace + ".DynamicRevitPushButtonContainer";

    #endregion

    #region Private properties

    private RevitPushButton RevitRibbonItem => (RevitPushButton)base.RevitRibbonItem;

    private Autodesk.Revit.UI.RibbonButton RibbonItem => (Autodesk.Revit.UI.RibbonButton)base.RibbonItem;

    /// <summary>
    /// Guards the lazy build of the emitted type; the null check is repeated inside the lock, so
    /// concurrent first reads emit and save the assembly only once.
    /// </summary>
    private readonly object _dynamicContainerTypeLock = new();
    private Type _dynamicContainerType;

    private Type DynamicContainerType
    {
        get
        {
            if (_dynamicContainerType == null)
            {
                lock (_dynamicContainerTypeLock)
                {
                    if (_dynamicContainerType == null)
                    {
                        _dynamicContainerType = _generateDynamicContainerType();
                    }
                }
            }

            return _dynamicContainerType;
        }
    }

    private string DynamicAssembyPath => System.IO.Path.Combine(System.IO.Path.GetTempPath(), _dynamicContainerAsssemblyName + ".dll");

    #endregion

    #region Internal methods

    internal override GeneratorMethodType GeneratorMethodType { get; }

    internal override void InitializeItem(Autodesk.Revit.UI.RibbonItem ribbonItem)
    {
        base.InitializeItem(ribbonItem);
        // Kept hidden until ConfigureRibbonItem has filled in its content and sets Visible back to
        // true.
        RibbonItem.Visible = false;
    }

    internal override AvdRibbonItem GenerateRibbonItemBase()
        => throw new NotImplementedException();

    internal override RibbonItemData GenerateRibbonItemData()
    {
        // Creates an empty file at the assembly path so it exists before PushButtonData refers to
        // it; _generateDynamicContainerType later deletes it and saves the real assembly there.
        using (File.Create(DynamicAssembyPath))
        { }
        // The command id comes from the attribute, and the class name is the emitted container
        // type, which Revit loads from the file at DynamicAssembyPath.
        return new PushButtonData(RevitRibbonElementAttribute.RibbonCommandId, "Command", DynamicAssembyPath, _dynamicContainerTypeName);
    }

    /// <summary>
    /// Reading DynamicContainerType here triggers the emit, save and load sequence on first use.
    /// </summary>
    internal override IRevitRibbonItemContainer<RevitRibbonItem> GenerateContainer()
        => (IRevitRibbonItemContainer<RevitRibbonItem>)Activator.CreateInstance(DynamicContainerType);

    internal override void ConfigureRibbonItem()
    {
        PushButton pushButtonObj = RibbonItem as PushButton
            ?? throw new InvalidOperationException("invalid type: PushButton");
        // Uses the same emitted type for availability, so Revit's IsCommandAvailable calls also go
        // through the container to the model.
        pushButtonObj.AvailabilityClassName = _dynamicContainerTypeName;

        _updateRibbonImage();
        _updateRibbonCommandText();
        _updateRibbonShowText();
        _updateRibbonCommandDescription();
        _updateRibbonCommandLongDescription();
        _updateContextualHelp();

        RibbonItem.Visible = true;
        RevitRibbonItem.PropertyChanged += _revitRibbonItem_PropertyChanged;
    }

    private void _updateRibbonImage()
    {
        // The single model image is scaled to 16x16 for the small icon and to 32x32 for the large
        // one.
        RibbonItem.Image = ImageHelper.ResizeImageSource(RevitRibbonItem.RibbonImage, 16, 16);
        RibbonItem.LargeImage = ImageHelper.ResizeImageSource(RevitRibbonItem.RibbonImage, 32, 32);
    }
    private void _updateRibbonCommandText()
        => RibbonItem.GetBaseRibbonItem().Text = RevitRibbonItem.RibbonCommandText;

    private void _updateRibbonShowText()
        => RibbonItem.GetBaseRibbonItem().ShowText = RevitRibbonItem.RibbonShowText;

    private void _updateRibbonCommandDescription()
        => RibbonItem.ToolTip = RevitRibbonItem.RibbonCommandDescription;

    private void _updateRibbonCommandLongDescription()
        => RibbonItem.LongDescription = RevitRibbonItem.RibbonCommandLongDescription;

    private void _updateContextualHelp()
    => RibbonItem.SetContextualHelp(RevitRibbonItem.ContextualHelp);
    
    /// <summary>
    /// Builds an assembly-qualified closed generic name. For example, item type Demo.WrapButton in
    /// assembly Demo gives "Ixsato.Revit.UI.Ribbon.RevitPushButtonContainer`1[[Demo.WrapButton,
    /// Demo]]".
    /// </summary>
    private string _getContainerTypeFulleName()
        => $"{typeof(RevitPushButtonContainer<>).FullName}[[{RevitRibbonElementAttribute.RibbonItemType.FullName}, {RevitRibbonElementAttribute.RibbonItemAssemblyName}]]";

    private Type _generateDynamicContainerType()
    {
        AssemblyName assemblyName = new()
        {
            Name = _dynamicContainerAsssemblyName,
            Version = typeof(RevitPushButtonContainer<>).Assembly.GetName().Version
        };

        AssemblyBuilder assemblyBuilder = Thread.GetDomain().DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.RunAndSave, Path.GetDirectoryName(DynamicAssembyPath));
        ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule(assemblyName.Name, $"{assemblyName.Name}.dll");
        // The base type is the closed RevitPushButtonContainer<T>, resolved from its
        // assembly-qualified name; the emitted type adds nothing but the attribute below.
        TypeBuilder typeBuilder = moduleBuilder.DefineType(_dynamicContainerTypeName, TypeAttributes.Public, Type.GetType(_getContainerTypeFulleName()));
        // Marks the emitted command class with Transaction(TransactionMode.Manual), which Revit
        // requires on external command classes.
        CustomAttributeBuilder customAttributeBuilder = new CustomAttributeBuilder(typeof(TransactionAttribute).GetConstructor(new[] { typeof(TransactionMode) })!, new object[] { TransactionMode.Manual });
        typeBuilder.SetCustomAttribute(customAttributeBuilder);

        Type type = typeBuilder.CreateType();

        // Removes the placeholder written by GenerateRibbonItemData before saving the real
        // assembly under the same file name.
        FileInfo assemblyFile = new(DynamicAssembyPath);
        if (assemblyFile.Exists)
        {
            assemblyFile.Delete();
        }

        assemblyBuilder.Save(Path.GetFileName(DynamicAssembyPath));
        // Returns the type as loaded from the saved file rather than the TypeBuilder result, so
        // instances come from the assembly at DynamicAssembyPath.
        return Assembly.LoadFrom(DynamicAssembyPath).GetType(type.FullName);
    }

    #region Event handling

    private void _revitRibbonItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // A null or empty name refreshes every button property; otherwise only the matching update
        // runs.
        if (string.IsNullOrEmpty(e.PropertyName)
        || e.PropertyName == nameof(RevitPushButton.RibbonImage))
        {
            _updateRibbonImage();
        }

        if (string.IsNullOrEmpty(e.PropertyName)
        || e.PropertyName == nameof(RevitPushButton.RibbonCommandText))
        {
            _updateRibbonCommandText();
        }
        if (string.IsNullOrEmpty(e.PropertyName)
        || e.PropertyName == nameof(RevitPushButton.RibbonShowText))
        {
            _updateRibbonShowText();
        }
        if (string.IsNullOrEmpty(e.PropertyName)
        || e.PropertyName == nameof(RevitPushButton.RibbonCommandDescription))
        {
            _updateRibbonCommandDescription();
        }
        if (string.IsNullOrEmpty(e.PropertyName)
         || e.PropertyName == nameof(RevitPushButton.RibbonCommandLongDescription))
        {
            _updateRibbonCommandLongDescription();
        }
        if (string.IsNullOrEmpty(e.PropertyName)
         || e.PropertyName == nameof(RevitPushButton.ContextualHelp))
        {
            _updateContextualHelp();
        }
    }

    #endregion

    #endregion
}
