/*
 * Abstract builder of one ribbon item, driven by its RevitRibbonItemAttribute. Initialize must run
 * first, because GenerateContainer reads the item type from the stored attribute.
 * GenerateContainerBase then creates the container and keeps its shared Item. Subclasses produce
 * the Revit ribbon data or the Autodesk.Windows item, receive the created item through
 * InitializeItem and then configure it.
 */
using Autodesk.Revit.UI;

namespace Ixsato.Revit.UI.Ribbon
{
    internal abstract class RevitRibbonItemGenerator
    {
        protected RevitRibbonItemAttribute RevitRibbonElementAttribute { get; private set; }
        protected RevitRibbonItem RevitRibbonItem { get; private set; }
        protected Autodesk.Revit.UI.RibbonItem RibbonItem { get; private set; }
        protected Autodesk.Windows.RibbonItem RibbonItemBase { get; private set; }
        internal abstract GeneratorMethodType GeneratorMethodType { get; }

        internal void Initialize(RevitRibbonItemAttribute revitRibbonElementAttribute)
        {
            RevitRibbonElementAttribute = revitRibbonElementAttribute;
        }

        internal IRevitRibbonItemContainer<RevitRibbonItem> GenerateContainerBase()
        {

            IRevitRibbonItemContainer<RevitRibbonItem> revitItemContainer = null;
            try
            {
                revitItemContainer = GenerateContainer();
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }

            // If container creation threw, the error is traced, null is returned and
            // RevitRibbonItem stays null.
            RevitRibbonItem = revitItemContainer?.Item;

            return revitItemContainer;
        }

        internal virtual IRevitRibbonItemContainer<RevitRibbonItem> GenerateContainer()
        {
            return RevitRibbonItemContainer.CreateFromType(RevitRibbonElementAttribute.RibbonItemType);
        }

        internal abstract RibbonItemData GenerateRibbonItemData();

        /// <summary>
        /// Overrides must call this base version, or the RibbonItem property stays unset for
        /// ConfigureRibbonItem.
        /// </summary>
        internal virtual void InitializeItem(RibbonItem ribbonItem)
        {
            RibbonItem = ribbonItem;
        }

        internal virtual void InitializeItem(Autodesk.Windows.RibbonItem ribbonItemBase)
        {
            RibbonItemBase = ribbonItemBase;
        }

        internal abstract Autodesk.Windows.RibbonItem GenerateRibbonItemBase();
        internal abstract void ConfigureRibbonItem();
    }
}
