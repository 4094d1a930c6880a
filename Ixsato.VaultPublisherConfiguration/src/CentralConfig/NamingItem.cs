using Ixsato.VaultPublisherConfiguration.Enums;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Ixsato.VaultPublisherConfiguration.Properties;
using Autodesk.Connectivity.WebServices;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
/// The naming item.
/// </summary>
public class NamingItem : ICloneable
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="NamingItem"/> class.
    /// </summary>
    public NamingItem()
    {
        // A new item defaults to custom naming, and every sub-item is created so the type can
        // change without null checks.
        NamingType = NamingTypes.ByCustomNaming;
        CustomProjectName = new CustomNamingItem("");
        NumberingScheme = new NumberingSchemeNamingItem();
        PropertyProjectName = new PropertyNamingItem();
        EntityName = new EntityNamingItem();
        InventorRasterName = new InventorRasterNamingItem();
        InventorDrawingSheetName = new InventorDrawingSheetNamingItem();
        EplanName = new EplanNamingItem();
        ReplaceItems = new List<ReplaceItem>();
    }

    #endregion


    #region Methods

    /// <summary>
    /// Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>A new object that is a copy of this instance.</returns>
    public object Clone()
    {
        // Shallow copy: the clone shares its sub-items and ReplaceItems list, so editing them
        // changes the original too.
        return MemberwiseClone();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the type of the naming.
    /// </summary>
    /// <value>The type of the naming.</value>
    public NamingTypes NamingType { get; set; }

    /// <summary>
    /// Gets or sets the custom.
    /// </summary>
    /// <value>The custom project name.</value>
    public CustomNamingItem CustomProjectName { get; set; }

    /// <summary>
    /// Gets or sets the numbering scheme.
    /// </summary>
    /// <value>The numbering scheme.</value>
    public NumberingSchemeNamingItem NumberingScheme { get; set; }

    /// <summary>
    /// Gets or sets the vault property.
    /// </summary>
    /// <value>The property project name.</value>
    public PropertyNamingItem PropertyProjectName { get; set; }

    /// <summary>
    /// Gets or sets the entity prop instance.
    /// </summary>
    /// <value>The name of the entity.</value>
    public EntityNamingItem EntityName { get; set; }

    /// <summary>
    /// Gets or sets the inventor raster.
    /// </summary>
    /// <value>The name of the inventor raster.</value>
    public InventorRasterNamingItem InventorRasterName { get; set; }

    /// <summary>
    /// Gets or sets the naming configuration for an Inventor drawing sheet.
    /// </summary>
    /// <value>The inventor drawing sheet name.</value>
    public InventorDrawingSheetNamingItem InventorDrawingSheetName { get; set; }

    /// <summary>
    /// Gets or sets the eplan.
    /// </summary>
    /// <value>The name of the eplan.</value>
    public EplanNamingItem EplanName { get; set; }

    /// <summary>
    /// Gets or sets the replace items.
    /// </summary>
    /// <value>The replace items.</value>
    public List<ReplaceItem> ReplaceItems { get; set; }

    #endregion
}
