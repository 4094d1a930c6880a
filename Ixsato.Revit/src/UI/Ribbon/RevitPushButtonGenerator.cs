/*
 * Turns a RevitPushButton into a Revit PushButton whose command class is emitted at runtime with
 * Mono.Cecil. GenerateRibbonItemData points PushButtonData at a DLL path in the temp folder and a
 * fixed class name. _generateDynamicContainerType writes a public subclass of the closed
 * RevitPushButtonContainer<T> to that same path and loads it, and GenerateContainer instantiates
 * that subclass. ConfigureRibbonItem registers the class for availability, copies the appearance
 * onto the button, shows it, and keeps it in step through PropertyChanged. The assembly name, file
 * path and type name must agree across these steps.
 */
using Ixsato.Core;
using Ixsato.Revit.Extensions;
using Ixsato.Revit.Helpers;
using Mono.Cecil;
using Mono.Cecil.Cil;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using TypeAttributes = Mono.Cecil.TypeAttributes;
using MethodAttributes = Mono.Cecil.MethodAttributes;

namespace Ixsato.Revit.UI.Ribbon
{
	internal sealed class RevitPushButtonGenerator : RevitRibbonItemGenerator
	{
		#region private variables

		/// <summary>
		/// Together with _dynamic2025TypeName, this must spell the same full name as
		/// _dynamicContainerTypeName, since Revit receives only that string.
		/// </summary>
		private readonly string _dynamic2025TypeNamespace = typeof(RevitPushButtonContainer<>).Namespace;

		private readonly string _dynamic2025TypeName = "DynamicRevitPushButtonContainer";

		/// <summary>
		/// A new GUID for each generator gives each button its own assembly name and its own DLL
		/// file in the temp folder.
		/// </summary>
		private readonly string _dynamicContainerAssemblyName = $"IxsatoRevit_PushButtonAssembly_{Guid.NewGuid()}";

		private readonly string _dynamicContainerTypeName = $"{typeof(RevitPushButtonContainer<>).Namespace}.DynamicRevitPushButtonContainer";

		private readonly object _dynamicContainerTypeLock = new object();

		private Type _dynamicContainerType;

		#endregion

		#region private properties

		private RevitPushButton RevitRibbonItem => (RevitPushButton)base.RevitRibbonItem;

		private RibbonButton RibbonItem => (RibbonButton)base.RibbonItem;

		/// <summary>
		/// Emits and loads the container type lazily, once per generator. The second null check
		/// inside the lock lets a caller that waited on the lock reuse the type the first caller
		/// produced.
		/// </summary>
		private Type DynamicContainerType
		{
			get
			{
				if (_dynamicContainerType == null)
				{
					lock (this._dynamicContainerTypeLock)
					{
						if (_dynamicContainerType == null)
						{
							_dynamicContainerType = this._generateDynamicContainerType();
						}
					}
				}

				return this._dynamicContainerType;
			}
		}

		/// <summary>
		/// For example &lt;temp&gt;\IxsatoRevit_PushButtonAssembly_&lt;guid&gt;.dll. The same path
		/// is given to PushButtonData and written by the assembly emitter.
		/// </summary>
		private string DynamicAssemblyPath => Path.Combine(Path.GetTempPath(), this._dynamicContainerAssemblyName + ".dll");

		#endregion

		#region internal properties

		/// <summary>
		/// With no initializer, this holds the enum's default value, unlike the other generators,
		/// which use AdWindows_Generator.
		/// </summary>
		internal override GeneratorMethodType GeneratorMethodType { get; }

		#endregion

		#region internal methods

		/// <summary>
		/// Hidden right after base initialization; ConfigureRibbonItem makes the button visible
		/// once all properties are applied.
		/// </summary>
		internal override void InitializeItem(Autodesk.Revit.UI.RibbonItem ribbonItem)
		{
			base.InitializeItem(ribbonItem);
			this.RibbonItem.Visible = false;
		}

		internal override Autodesk.Windows.RibbonItem GenerateRibbonItemBase()
		{
			throw new NotImplementedException();
		}

		internal override RibbonItemData GenerateRibbonItemData()
		{
			// Creates an empty file, or empties an existing one, and closes it at once, so the
			// path passed to PushButtonData exists. _generateDynamicContainerType writes the real
			// assembly to this path.
			using (File.Create(this.DynamicAssemblyPath))
			{
				
			}

			// RibbonCommandId comes from the item's attribute, and "Command" is the initial text.
			// The class name is the full name of the emitted container.
			return new PushButtonData(RevitRibbonElementAttribute.RibbonCommandId, "Command", this.DynamicAssemblyPath, this._dynamicContainerTypeName);
		}

		internal override IRevitRibbonItemContainer<RevitRibbonItem> GenerateContainer()
		{
			// Reading DynamicContainerType emits and loads the assembly on first use; its public
			// parameterless constructor chains to the container base.
			IRevitRibbonItemContainer<RevitRibbonItem> container = (IRevitRibbonItemContainer<RevitRibbonItem>)Activator.CreateInstance(this.DynamicContainerType);

			return container;
		}

		internal override void ConfigureRibbonItem()
		{
			// Only a PushButton carries an availability class name, so any other item type stops
			// here with an exception.
			if (this.RibbonItem is not PushButton pushButton)
			{
				throw new InvalidOperationException("invalid type: PushButton");
			}

			// Availability checks use the same generated class as the command, and that class
			// forwards them to the button's IsCommandAvailable.
			pushButton.AvailabilityClassName = this._dynamicContainerTypeName;

            this._updateRibbonImage();
            this._updateRibbonCommandText();
            this._updateRibbonShowText();
			this._updateRibbonCommandDescription();
			this._updateRibbonCommandLongDescription();
			this._updateContextualHelp();
			
			RibbonItem.Visible = true;

			// Subscribed after the first full copy, so later property changes refresh only the
			// matching ribbon field.
			this.RevitRibbonItem.PropertyChanged += this._revitRibbonItem_PropertyChanged;
        }

        #endregion

        #region private methods

        private void _updateRibbonImage()
        {
            // One source feeds both sizes: 16×16 for the small image and 32×32 for the large one; a button without
            // an image keeps none.
            RibbonItem.Image = this.RevitRibbonItem.RibbonImage?.ResizeImageSource(16, 16);
            RibbonItem.LargeImage = this.RevitRibbonItem.RibbonImage?.ResizeImageSource(32, 32);
        }

		private void _updateRibbonCommandText()
		{
			RibbonItem.GetBaseRibbonItem().Text = this.RevitRibbonItem.RibbonCommandText;
		}

        private void _updateRibbonShowText()
        {
            RibbonItem.GetBaseRibbonItem().ShowText = this.RevitRibbonItem.RibbonShowText;
        }

		private void _updateRibbonCommandDescription()
		{
			RibbonItem.ToolTip = this.RevitRibbonItem.RibbonCommandDescription;
		}

		private void _updateRibbonCommandLongDescription()
		{
			RibbonItem.LongDescription = this.RevitRibbonItem.RibbonCommandLongDescription;
		}

		private void _updateContextualHelp()
		{
			RibbonItem.SetContextualHelp(this.RevitRibbonItem.ContextualHelp);
		}

		private string _getContainerTypeFulleName()
		{
			// Puts the assembly-qualified type argument inside the generic's name, e.g.
			// "Ixsato.Revit.UI.Ribbon.RevitPushButtonContainer`1[[My.Cmd, MyAddin]]". The outer
			// type has no assembly part, so Type.GetType looks it up in this library.
			return $"{typeof(RevitPushButtonContainer<>).FullName}[[{RevitRibbonElementAttribute.RibbonItemType.FullName}, {RevitRibbonElementAttribute.RibbonItemAssemblyName}]]";
		}

		private Type _generateDynamicContainerType()
		{
			/*
			 * This method generates the following class at runtime:

			
			[Transaction(TransactionMode.Manual)]
			public class DynamicRevitPushButtonContainer : RevitPushButtonContainer<T>
			{
				public DynamicRevitPushButtonContainer();
			}
			 
			 */


			/*
			 * Create the assembly at runtime
			 */

			AssemblyNameDefinition nameDefinition = new AssemblyNameDefinition(this._dynamicContainerAssemblyName, typeof(RevitPushButtonContainer<>).Assembly.GetName().Version);
			AssemblyDefinition assembly = AssemblyDefinition.CreateAssembly(nameDefinition, nameDefinition.Name, ModuleKind.Dll);
			ModuleDefinition module = assembly.MainModule;

			/*
			 * Create a TypeReference to the PushButtonContainer class for which the dynamic child class should be generated
			 */

			Type containerType = Type.GetType(_getContainerTypeFulleName());
			// Imports the closed generic container so the emitted class can use it as its base
			// type.
			TypeReference reference = module.ImportReference(containerType);


			/*
			 * Create the namespace, name, attributes and parent class for the dynamic class
			 */

			TypeDefinition dynamicContainerType = new TypeDefinition(this._dynamic2025TypeNamespace, this._dynamic2025TypeName, TypeAttributes.Public, reference);


			/*
			 * Create the constructor.
			 */

			MethodDefinition constructor = new MethodDefinition(".ctor", MethodAttributes.Public | MethodAttributes.HideBySig | MethodAttributes.SpecialName | MethodAttributes.RTSpecialName, module.ImportReference(typeof(void)));
			ILProcessor processor = constructor.Body.GetILProcessor();
			// constructor body
			processor.Append(processor.Create(OpCodes.Ldarg_0));
			// The constructor body is ldarg.0, a call to the base constructor, and ret: it only
			// chains to the container's parameterless constructor.
			processor.Append(processor.Create(OpCodes.Call, module.ImportReference(containerType.GetConstructor(Type.EmptyTypes))));
			// end constructor body
			processor.Append(processor.Create(OpCodes.Ret));
			dynamicContainerType.Methods.Add(constructor);

			// Marks the generated class with [Transaction(TransactionMode.Manual)], the
			// transaction mode Revit reads from the command class.
			CustomAttribute attribute = new CustomAttribute(module.ImportReference(typeof(TransactionAttribute).GetConstructor(new Type[] { typeof(TransactionMode) })));
			attribute.ConstructorArguments.Add(new CustomAttributeArgument(module.ImportReference(typeof(TransactionMode)), TransactionMode.Manual));
			dynamicContainerType.CustomAttributes.Add(attribute);

			module.Types.Add(dynamicContainerType);

			// Writes to the same path that GenerateRibbonItemData created and handed to
			// PushButtonData.
			assembly.Write(this.DynamicAssemblyPath);


			/*
			 * load the assembly and return the first type
			 */

			Type type = Assembly.LoadFrom(this.DynamicAssemblyPath).GetExportedTypes()[0];
			// The module holds a single public type, so the first exported type is the generated
			// container.
			return type;
		}

		private void _revitRibbonItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// As in the other generators, a null or empty name refreshes every ribbon field;
			// otherwise only the field named is refreshed.
			if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(RevitPushButton.RibbonImage))
			{
				this._updateRibbonImage();
			}

			if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(RevitPushButton.RibbonCommandText))
			{
				this._updateRibbonCommandText();
			}

			if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(RevitPushButton.RibbonShowText))
			{
				this._updateRibbonShowText();
			}

			if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(RevitPushButton.RibbonCommandDescription))
			{
				this._updateRibbonCommandDescription();
			}

			if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(RevitPushButton.RibbonCommandLongDescription))
			{
				this._updateRibbonCommandLongDescription();
			}

			if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(RevitPushButton.ContextualHelp))
			{
				this._updateContextualHelp();
			}
		}

		#endregion
	}
}
