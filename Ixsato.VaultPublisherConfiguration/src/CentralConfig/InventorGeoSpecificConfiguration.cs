/*
 * Holds the settings of the Inventor GEO export module as plain properties. The constructor passes
 * the module type to the base class and sets the defaults that differ from the type defaults, and
 * Clone copies an instance so that it can be edited. Properties the constructor leaves alone start
 * at false, zero, null or the enum's zero value. The marker groups (bends, bend extents, texts,
 * sketches, punch tools, bend builder) each have an Activate switch beside their styling values,
 * and nothing in this class reads or checks them.
 */
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Settings of the Inventor GEO module: where the export settings come from, the line colours
    /// and types of the outline, and the markers written for bends, texts, sketches and punch tools.
    /// </summary>
    public class InventorGeoSpecificConfiguration : BaseInventorSpecificConfiguration, System.ICloneable
    {
        /// <summary>
        /// Precision starts at 3 and SketchMarkerSketchNames at an empty array, so a new
        /// configuration never holds null for the name list. TextMarkerLocationSketchName and the
        /// file-name strings get no default and stay null.
        /// </summary>
        public InventorGeoSpecificConfiguration() : base(PublishModuleTypes.InventorGeo)
        {
            UpdateInventorDocumentType = UpdateInventorDocumentTypes.UpdateDocuments;
            InventorPublishingApplication = InventorPublishingApplications.Inventor;
            GeoPublishingType = GeoPublishSettingsTypes.iLogicScript;
            Units = UnitsEnum.Millimeters;
            Precision = 3;
            SketchMarkerSketchNames = new string[0];
        }

        /// <summary>
        /// Declared new rather than override. Because the class lists ICloneable itself, calls
        /// through that interface map to this method, as do calls on a variable of this class.
        /// </summary>
        public new object Clone()
        {
            // MemberwiseClone copies every field, so value properties are independent afterwards,
            // while reference-typed ones would be shared with the source. Only the string array
            // gets a copy of its own, so editing the clone's names leaves the source's array as it
            // was, and a null array stays null. The strings inside are shared, which is harmless
            // because strings cannot change.
            var clone = (InventorGeoSpecificConfiguration)MemberwiseClone();
            clone.SketchMarkerSketchNames = (string[])SketchMarkerSketchNames?.Clone();
            return clone;
        }

        public bool DeferUpdates { get; set; }

        public GeoPublishSettingsTypes GeoPublishingType { get; set; }

        public ColorEnum InnerLineColor { get; set; }

        public LineTypeEnum InnerLineType { get; set; }

        public bool OpenInViewer { get; set; }

        public ColorEnum OuterLineColor { get; set; }

        public LineTypeEnum OuterLineType { get; set; }

        public int Precision { get; set; }

        public double SplineTolerance { get; set; }

        public UnitsEnum Units { get; set; }

        public bool BendsMarkerActivate { get; set; }

        public ColorEnum BendsMarkerColor { get; set; }

        public double BendsMarkerLength { get; set; }

        public PointSymbolEnum BendsMarkerPointSymbolStyle { get; set; }

        public LineTypeEnum BendsMarkerLineType { get; set; }

        public double BendsMarkerOffset { get; set; }

        public bool BendExtentsMarkerActivate { get; set; }

        public double BendExtentsMarkerActivateForMultipleBendRadius { get; set; }

        public ColorEnum BendExtentsMarkerColor { get; set; }

        public double BendExtentsMarkerLength { get; set; }

        public LineTypeEnum BendExtentsMarkerLineType { get; set; }

        public double BendExtentsMarkerOffset { get; set; }

        public double BendExtentsMarkerSize { get; set; }

        public PointSymbolEnum BendExtentsMarkerPointSymbolStyle { get; set; }

        public bool TextMarkerActivate { get; set; }

        public ColorEnum TextMarkerColor { get; set; }

        public double TextMarkerFontSize { get; set; }

        public string TextMarkerLocationSketchName { get; set; }

        public bool SketchMarkerActivate { get; set; }

        public ColorEnum SketchMarkerColor { get; set; }

        public LineTypeEnum SketchMarkerLineType { get; set; }

        public ColorEnum SketchMarkerPointColor { get; set; }

        public PointSymbolEnum SketchMarkerPointSymbol { get; set; }

        /// <summary>
        /// Clone copies this array element by element instead of sharing it, and a new instance
        /// holds an empty array rather than null.
        /// </summary>
        public string[] SketchMarkerSketchNames { get; set; }

        public bool SketchMarkerIncludeCenterPoints { get; set; }

        public bool PunchToolMarkerActivate { get; set; }

        public bool PunchToolMarkerIncludeCenterPoints { get; set; }

        public bool PunchToolMarkerInclude2dRepresentation { get; set; }

        public bool PunchToolMarkerIncludePunchToolId { get; set; }

        public PointSymbolEnum PunchToolCenterSymbol { get; set; }

        public ColorEnum PunchToolCenterColor { get; set; }

        public LineTypeEnum PunchToolLineType { get; set; }

        public ColorEnum PunchToolLineColor { get; set; }

        public double PunchToolIdTextSize { get; set; }

        public ColorEnum PunchToolIdTextColor { get; set; }

        public bool PunchToolIdInheritPunchToolAngleToText { get; set; }

        public HorizontalTextAlignEnum PunchToolIdHorizontalTextAlign { get; set; }

        public VerticalTextAlignEnum PunchToolIdVerticalTextAlign { get; set; }

        /// <summary>
        /// Only a name is stored here, and this class makes no path or existence check on it.
        /// </summary>
        public bool BoostBendBuilderActivate { get; set; }

        public ColorEnum BoostBendBuilderBendLineColor { get; set; }

        public LineTypeEnum BoostBendBuilderBendLineTypeDown { get; set; }

        public LineTypeEnum BoostBendBuilderBendLineTypeUp { get; set; }

        public BendMethodEnum BoostBendBuilderBendMethod { get; set; }

        public BendTechnicEnum BoostBendBuilderBendTechnic { get; set; }

        public BendTypeEnum BoostBendBuilderBendType { get; set; }

        public string BoostBendBuilderAttributesLibFileName { get; set; }

        public bool BoostBendBuilderIgnoreThicknessForAttributes { get; set; }

        public bool BoostBendBuilderIgnoreInnerRadiusForAttributes { get; set; }

        public bool MaterialConverterActivate { get; set; }

        public string MaterialConverterTableFileName { get; set; }

        public bool MoveToFirstQuadrantActivate { get; set; }
    }
}
