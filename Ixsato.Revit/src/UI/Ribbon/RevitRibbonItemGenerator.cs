/*
 * Base for objects that turn a ribbon item attribute into a Revit ribbon control. Initialize
 * stores the attribute, and GenerateContainerBase creates the item's container and keeps its Item.
 * InitializeItem records the created control, either the Revit API RibbonItem or the
 * Autodesk.Windows one, and subclasses supply the ribbon data and configuration.
 */
using Autodesk.Revit.UI;
using System;
using System.Diagnostics;

namespace Ixsato.Revit.UI.Ribbon
{
    internal abstract class RevitRibbonItemGenerator
    {
        internal void Initialize(RevitRibbonItemAttribute revitRibbonElementAttribute)
        {
            RevitRibbonElementAttribute = revitRibbonElementAttribute;
        }

        /// <summary>
        /// Initialize must run first, because the default GenerateContainer reads the attribute.
        /// Exceptions from GenerateContainer are traced and swallowed, so the caller gets null and
        /// RevitRibbonItem is null as well.
        /// </summary>
        internal IRevitRibbonItemContainer<RevitRibbonItem> GenerateContainerBase()
        {
            IRevitRibbonItemContainer<RevitRibbonItem> revitRibbonItemContainer = null;
            try
            {
                revitRibbonItemContainer = GenerateContainer();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }

            RevitRibbonItem = revitRibbonItemContainer?.Item;

            return revitRibbonItemContainer;
        }

        internal virtual IRevitRibbonItemContainer<RevitRibbonItem> GenerateContainer() => RevitRibbonItemContainer.CreateFromType(RevitRibbonElementAttribute.RibbonItemType);

        internal virtual void InitializeItem(RibbonItem ribbonItem) => RibbonItem = ribbonItem;

        internal virtual void InitializeItem(Autodesk.Windows.RibbonItem ribbonItemBase) => RibbonItemBase = ribbonItemBase;

        internal abstract GeneratorMethodType GeneratorMethodType { get; }

        internal abstract void ConfigureRibbonItem();

        internal abstract RibbonItemData GenerateRibbonItemData();

        internal abstract Autodesk.Windows.RibbonItem GenerateRibbonItemBase();

        protected RevitRibbonItemAttribute RevitRibbonElementAttribute { get; private set; }

        protected RevitRibbonItem RevitRibbonItem { get; private set; }

        protected RibbonItem RibbonItem { get; private set; }

        protected Autodesk.Windows.RibbonItem RibbonItemBase { get; private set; }
    }
}
