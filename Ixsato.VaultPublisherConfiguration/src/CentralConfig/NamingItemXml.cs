using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
///     Xml for NamingItem
/// </summary>
public class NamingItemXml
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="NamingItemXml" /> class.
    /// </summary>
    public NamingItemXml()
    {
        // One flat record holds the fields of every naming type; NamingType says which group
        // applies.
        EntityClassId = EntityClassIds.NA;
        NamingType = NamingTypes.ByCustomNaming;

        //Entity
        EntityName = string.Empty;
        // Ids of -1 mean none set, since real ids are not negative.
        EntityId = -1;

        //Property
        PropertyName = string.Empty;
        DataType = PropertyTypes.NA;
        PropertyId = -1;
        // Enums are written as XML attributes by name, so renaming an enum member breaks stored
        // files.
        ConversionDateFormat = DateFormats.NA;

        // Holds the custom naming text.
        Value = string.Empty;

        //NumberingScheme
        NumberingSchemeName = string.Empty;
        NumberingSchemeId = -1;
        // The entered values stay in scheme order so they line up with the entered fields when
        // read back.
        NumberingSchemeFields = new List<string>();

        //InventorRaster
        InventorRasterNamingType = InventorRasterNamingTypes.NA;

        //InventorDrawingSheet    
        InventorDrawingSheetNamingType = InventorDrawingSheetNamingTypes.NA;

        //Eplan
        EplanNamingType = EplanNamingTypes.NA;

        //ReplaceItems
        ReplaceItems = new List<ReplaceItemXml>();
    }

    #endregion



    #region Properties

    /// <summary>
    ///     Gets or sets the class id.
    /// </summary>
    /// <value>
    ///     The class id.
    /// </value>
    [XmlAttribute("EntityClassId")]
    public EntityClassIds EntityClassId { get; set; }

    /// <summary>
    ///     Gets or sets the type of the naming.
    /// </summary>
    /// <value>
    ///     The type of the naming.
    /// </value>
    [XmlAttribute("NamingType")]
    public NamingTypes NamingType { get; set; }

    //-----------------------------
    //Entity

    /// <summary>
    ///     Gets or sets the name of the entity.
    /// </summary>
    /// <value>
    ///     The name of the entity.
    /// </value>
    [XmlAttribute("EntityName")]
    public string EntityName { get; set; }

    /// <summary>
    ///     Gets or sets the entity id.
    /// </summary>
    /// <value>
    ///     The entity id.
    /// </value>
    [XmlAttribute("EntityId")]
    public long EntityId { get; set; }

    //-----------------------------
    //Property

    /// <summary>
    ///     Gets or sets the property id.
    /// </summary>
    /// <value>
    ///     The property id.
    /// </value>
    [XmlAttribute("PropertyId")]
    public long PropertyId { get; set; }

    /// <summary>
    ///     Gets or sets the name of the property.
    /// </summary>
    /// <value>
    ///     The name of the property.
    /// </value>
    [XmlAttribute("PropertyName")]
    public string PropertyName { get; set; }

    /// <summary>
    ///     Gets or sets the type of the data.
    /// </summary>
    /// <value>
    ///     The type of the data.
    /// </value>
    [XmlAttribute("DataType")]
    public PropertyTypes DataType { get; set; }

    /// <summary>
    ///     Gets or sets the conversion date format.
    /// </summary>
    /// <value>
    ///     The conversion date format.
    /// </value>
    [XmlAttribute("ConversionDateFormat")]
    public DateFormats ConversionDateFormat { get; set; }

    /// <summary>
    ///     Gets or sets the value.
    /// </summary>
    /// <value>
    ///     The value.
    /// </value>
    [XmlAttribute("Value")]
    public string Value { get; set; }

    //-----------------------------
    //Inventor Raster

    /// <summary>
    ///     Gets or sets the type of the inventor raster naming.
    /// </summary>
    /// <value>
    ///     The type of the inventor raster naming.
    /// </value>
    [XmlAttribute("InventorRasterNamingType")]
    public InventorRasterNamingTypes InventorRasterNamingType { get; set; }

    //-----------------------------
    //Inventor Drawing Sheet

    /// <summary>
    ///     Gets or sets the type of the inventor drawing sheet naming.
    /// </summary>
    /// <value>
    ///     The type of the inventor drawing sheet naming.
    /// </value>
    [XmlAttribute("InventorDrawingSheetNamingType")]
    public InventorDrawingSheetNamingTypes InventorDrawingSheetNamingType { get; set; }

    //-----------------------------
    //Eplan

    /// <summary>
    ///     Gets or sets the type of the eplan naming.
    /// </summary>
    /// <value>
    ///     The type of the eplan naming.
    /// </value>
    [XmlAttribute("EplanNamingType")]
    public EplanNamingTypes EplanNamingType { get; set; }

    //-----------------------------
    //Numbering Scheme

    /// <summary>
    ///     Gets or sets the name of the numbering scheme.
    /// </summary>
    /// <value>
    ///     The name of the numbering scheme.
    /// </value>
    [XmlAttribute("NumberingSchemeName")]
    public string NumberingSchemeName { get; set; }

    /// <summary>
    ///     Gets or sets the numbering scheme id.
    /// </summary>
    /// <value>
    ///     The numbering scheme id.
    /// </value>
    [XmlAttribute("NumberingSchemeId")]
    public long NumberingSchemeId { get; set; }

    /// <summary>
    ///     Gets or sets the numbering scheme fields.
    /// </summary>
    /// <value>
    ///     The numbering scheme fields.
    /// </value>
    [XmlArray("NumberingSchemeFields")]
    [XmlArrayItem("NumberingSchemeField")]
    public List<string> NumberingSchemeFields { get; set; }

    //-----------------------------
    // Replace Items

    /// <summary>
    ///     Gets or sets the replace items.
    /// </summary>
    /// <value>
    ///     The replace items.
    /// </value>
    [XmlArray("ReplaceItems")]
    [XmlArrayItem("ReplaceItem")]
    public List<ReplaceItemXml> ReplaceItems { get; set; }

    #endregion
}
