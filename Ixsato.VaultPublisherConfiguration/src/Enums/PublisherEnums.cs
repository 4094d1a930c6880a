/*
 * Enumerations shared by the publisher settings. AddingEntitiesTypes and AutoCadPublishRanges give
 * each value its own bit so values can be combined, and AutoCadPublishRanges also lists the
 * AutoCAD publishers' names as aliases.
 */
namespace Ixsato.VaultPublisherConfiguration.Enums
{
    #region Publishing Settings
    public enum AddingEntitiesTypes
    {
        NA = 0,
        AddEntities = 1,
        /// <summary>
        /// Single bits allow combinations: AddEntities | RelatedEntities is 3, and all three
        /// together are 7.
        /// </summary>
        RelatedEntities = 1 << 1,
        EntitiesAttachments = 1 << 2,
    }
    public enum AssociationLevels
    {
        NoAssociations,
        OneLevel,
        AllLevels,       
    }
    #region Watermark
    public enum AdjustPictureTypes
    {
        NA,
        AdjustHorizontally,
        AdjustVertically,
    }
    #endregion Watermark
    #endregion Publishing Settings

    #region AutoCAD Publishing
    
    /// <summary>
    /// Values fall into three numeric bands: am members from 1 to 39, R14 and ac members from 100
    /// to 112, and DXF members from 1000 to 1120.
    /// </summary>
    public enum AutoCadDwgSupportVersions
    {
        NA,
        am6 = 1,
        am2004 = 2,
        am2005 = 4,
        am2006 = 6,
        am2007 = 8,
        am2008 = 10,
        am2009 = 12,
        am2010 = 14,
        am2011 = 16,
        am2012 = 18,
        am2013 = 20,
        am2014 = 22,
        am2015 = 24,
        am2016 = 26,
        am2018 = 28,
        am2021 = 30,
        am2022 = 32,
        am2023 = 34,
        am2024 = 36,
        am2025 = 37,
        am2026 = 38,
        am2027 = 39,

        R14 = 100,
        ac2000 = 102,
        ac2004 = 104,
        ac2007 = 106,
        ac2010 = 108,
        ac2013 = 110,
        ac2018 = 112,

        DXF_V_R12 = 1000,
        DXF_V_2000 = 1020,
        DXF_V_2004 = 1040,
        DXF_V_2007 = 1060,
        DXF_V_2010 = 1080,
        DXF_V_2013 = 1100,
        DXF_V_2018 = 1120
    }
        
    public enum AutoCadPublishRanges
    {
        NA = 0,
        All = 1,
        Model = (1 << 1),
        Layouts = (1 << 2),
        CustomLayoutSelection = (1 << 3),
        // Ranges only the AutoCAD publishers name.
        CurrentLayout = (1 << 4),
        PublishUsingPageSetup = (1 << 5),

        // The AutoCAD publishers' names for the ranges above.
        Publish = All,
        /// <summary>
        /// Aliases share the number of the member they name, so Publish, AllLayouts and All are all
        /// 1, and ToString on that value may return any of the three names.
        /// </summary>
        AllLayouts = All,
        PublishModelSpace = Model,
        ModelLayout = Model,
        PublishAllLayouts = Layouts,
        LayoutsWithoutModel = Layouts,
        PublishSeparateLayout = CustomLayoutSelection,
        Range = CustomLayoutSelection,
    }

    #endregion
}
