/*
 * Stores the Inventor GEO publishing settings as an XmlSerializer object. It holds a few
 * publishing controls, then groups of outline, bend marker, bend extents, text, sketch and punch
 * tool settings, and then bend builder and material converter options. The constructor sets only
 * the publishing controls. Every other int and double starts at 0, every bool at false and every
 * string at null, and a file missing those elements reads back the same way. Each value is stored
 * under the element name given in its attribute.
 */
namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableInventorGeoConfiguration : SerializableBaseSpecificConfiguration
    {
        // Common Properties

        public SerializableInventorGeoConfiguration()
        {
            DeferUpdates = false;
            UpdateInventorDocumentType = Enums.UpdateInventorDocumentTypes.UpdateDocuments;
            // The default application here is Inventor, unlike the DWG, DXF, PDF, SAT, STEP and
            // STL settings, which default to VaultInventorServer.
            InventorPublishingApplication = Enums.InventorPublishingApplications.Inventor;

            PublishingModule = Enums.PublishModuleTypes.InventorGeo;
            // GeoPublishingType defaults to iLogicScript. Nothing in this class ties the
            // properties below to that type, so they are written out whatever its value.
            GeoPublishingType = Enums.GeoPublishSettingsTypes.iLogicScript;
        }

        [System.Xml.Serialization.XmlElement("DeferUpdates")]
        public bool DeferUpdates { get; set; }

        [System.Xml.Serialization.XmlElement("UpdateInventorDocumentType")]
        public Enums.UpdateInventorDocumentTypes UpdateInventorDocumentType { get; set; }

        [System.Xml.Serialization.XmlElement("PublishApplication")]
        public Enums.InventorPublishingApplications InventorPublishingApplication { get; set; }

        [System.Xml.Serialization.XmlElement("GeoPublishingType")]
        public Enums.GeoPublishSettingsTypes GeoPublishingType { get; set; }

        /// <summary>
        /// The Flag properties are plain ints, so XmlSerializer accepts any integer. This class
        /// does not check which codes are meaningful, and a new instance writes 0 for each one.
        /// </summary>
        [System.Xml.Serialization.XmlElement("InnerLineColorFlag")]
        public int InnerLineColorFlag { get; set; }

        [System.Xml.Serialization.XmlElement("InnerLineTypeFlag")]
        public int InnerLineTypeFlag { get; set; }

        [System.Xml.Serialization.XmlElement("OpenInViewer")]
        public bool OpenInViewer { get; set; }
        [System.Xml.Serialization.XmlElement("OuterLineColorFlag")]
        public int OuterLineColorFlag { get; set; }

        [System.Xml.Serialization.XmlElement("OuterLineTypeFlag")]
        public int OuterLineTypeFlag { get; set; }

        /// <summary>
        /// Precision and the doubles below also start at 0. After loading, a stored 0 and an absent
        /// element cannot be told apart.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Precision")]
        public int Precision { get; set; }

        [System.Xml.Serialization.XmlElement("SplineTolerance")]
        public double SplineTolerance { get; set; }
        [System.Xml.Serialization.XmlElement("UnitsFlag")]
        public int UnitsFlag { get; set; }

        /// <summary>
        /// BendsMarkerActivate opens the bend marker group. The color, length, symbol style, line
        /// type and offset that follow are stored whether or not it is set.
        /// </summary>
        [System.Xml.Serialization.XmlElement("BendsMarkerActivate")]
        public bool BendsMarkerActivate { get; set; }
        [System.Xml.Serialization.XmlElement("BendsMarkerColorFlag")]
        public int BendsMarkerColorFlag { get; set; }

        [System.Xml.Serialization.XmlElement("BendsMarkerLength")]
        public double BendsMarkerLength { get; set; }

        [System.Xml.Serialization.XmlElement("BendsMarkerPointSymbolStyleFlag")]
        public int BendsMarkerPointSymbolStyleFlag { get; set; }

        [System.Xml.Serialization.XmlElement("BendsMarkerLineTypeFlag")]
        public int BendsMarkerLineTypeFlag { get; set; }

        [System.Xml.Serialization.XmlElement("BendsMarkerOffset")]
        public double BendsMarkerOffset { get; set; }

        [System.Xml.Serialization.XmlElement("BendExtentsMarkerActivate")]
        public bool BendExtentsMarkerActivate { get; set; }

        /// <summary>
        /// This is typed as a double, so the stored element holds a number. Text such as true makes
        /// deserialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlElement("BendExtentsMarkerActivateForMultipleBendRadius")]
        public double BendExtentsMarkerActivateForMultipleBendRadius { get; set; }

        [System.Xml.Serialization.XmlElement("BendExtentsMarkerColorFlag")]
        public int BendExtentsMarkerColorFlag { get; set; }

        [System.Xml.Serialization.XmlElement("BendExtentsMarkerLength")]
        public double BendExtentsMarkerLength { get; set; }

        [System.Xml.Serialization.XmlElement("BendExtentsMarkerLineTypeFlag")]
        public int BendExtentsMarkerLineTypeFlag { get; set; }

        [System.Xml.Serialization.XmlElement("BendExtentsMarkerOffset")]
        public double BendExtentsMarkerOffset { get; set; }

        [System.Xml.Serialization.XmlElement("BendExtentsMarkerSize")]
        public double BendExtentsMarkerSize { get; set; }
        [System.Xml.Serialization.XmlElement("BendExtentsMarkerPointSymbolStyleFlag")]
        public int BendExtentsMarkerPointSymbolStyleFlag { get; set; }

        /// <summary>
        /// TextMarkerLocationSketchName has no default, so it is null on a new instance, and
        /// XmlSerializer omits its element until a name is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TextMarkerActivate")]
        public bool TextMarkerActivate { get; set; }

        [System.Xml.Serialization.XmlElement("TextMarkerColorFlag")]
        public int TextMarkerColorFlag { get; set; }

        [System.Xml.Serialization.XmlElement("TextMarkerFontSize")]
        public double TextMarkerFontSize { get; set; }

        [System.Xml.Serialization.XmlElement("TextMarkerLocationSketchName")]
        public string TextMarkerLocationSketchName { get; set; }

        [System.Xml.Serialization.XmlElement("SketchMarkerActivate")]
        public bool SketchMarkerActivate { get; set; }

        [System.Xml.Serialization.XmlElement("SketchMarkerColorFlag")]
        public int SketchMarkerColorFlag { get; set; }

        [System.Xml.Serialization.XmlElement("SketchMarkerLineTypeFlag")]
        public int SketchMarkerLineTypeFlag { get; set; }

        [System.Xml.Serialization.XmlElement("SketchMarkerPointColorFlag")]
        public int SketchMarkerPointColorFlag { get; set; }

        [System.Xml.Serialization.XmlElement("SketchMarkerPointSymbolFlag")]
        public int SketchMarkerPointSymbolFlag { get; set; }

        /// <summary>
        /// SketchMarkerSketchNames keeps every sketch name in one string. This class neither splits
        /// nor validates it.
        /// </summary>
        [System.Xml.Serialization.XmlElement("SketchMarkerSketchNames")]
        public string SketchMarkerSketchNames { get; set; }

        [System.Xml.Serialization.XmlElement("SketchMarkerIncludeCenterPoints")]
        public bool SketchMarkerIncludeCenterPoints { get; set; }

        /// <summary>
        /// The punch tool group has an activate flag, then switches for center points, 2D
        /// representation and tool id, then styling for the center, lines and id text.
        /// PunchToolIdTextSize is the only double in the group.
        /// </summary>
        [System.Xml.Serialization.XmlElement("PunchToolMarkerActivate")]
        public bool PunchToolMarkerActivate { get; set; }

        [System.Xml.Serialization.XmlElement("PunchToolMarkerIncludeCenterPoints")]
        public bool PunchToolMarkerIncludeCenterPoints { get; set; }

        [System.Xml.Serialization.XmlElement("PunchToolMarkerInclude2dRepresentation")]
        public bool PunchToolMarkerInclude2dRepresentation { get; set; }

        [System.Xml.Serialization.XmlElement("PunchToolMarkerIncludePunchToolId")]
        public bool PunchToolMarkerIncludePunchToolId { get; set; }

        [System.Xml.Serialization.XmlElement("PunchToolCenterSymbolFlag")]
        public int PunchToolCenterSymbolFlag { get; set; }

        [System.Xml.Serialization.XmlElement("PunchToolCenterColorFlag")]
        public int PunchToolCenterColorFlag { get; set; }

        [System.Xml.Serialization.XmlElement("PunchToolLineTypeFlag")]
        public int PunchToolLineTypeFlag { get; set; }

        [System.Xml.Serialization.XmlElement("PunchToolLineColorFlag")]
        public int PunchToolLineColorFlag { get; set; }

        [System.Xml.Serialization.XmlElement("PunchToolIdTextSize")]
        public double PunchToolIdTextSize { get; set; }

        [System.Xml.Serialization.XmlElement("PunchToolIdTextColorFlag")]
        public int PunchToolIdTextColorFlag { get; set; }

        /// <summary>
        /// This angle setting is a bool, while the horizontal and vertical alignments below are int
        /// flags that start at 0.
        /// </summary>
        [System.Xml.Serialization.XmlElement("PunchToolIdInheritPunchToolAngleToText")]
        public bool PunchToolIdInheritPunchToolAngleToText { get; set; }

        [System.Xml.Serialization.XmlElement("PunchToolIdHorizontalTextAlignFlag")]
        public int PunchToolIdHorizontalTextAlignFlag { get; set; }

        [System.Xml.Serialization.XmlElement("PunchToolIdVerticalTextAlignFlag")]
        public int PunchToolIdVerticalTextAlignFlag { get; set; }

        /// <summary>
        /// In the bend builder group, BoostBendBuilderAttributesLibFileName is stored exactly as
        /// given and is null until set. The two Ignore switches default to false.
        /// </summary>
        [System.Xml.Serialization.XmlElement("BoostBendBuilderActivate")]
        public bool BoostBendBuilderActivate { get; set; }

        [System.Xml.Serialization.XmlElement("BoostBendBuilderBendLineColorFlag")]
        public int BoostBendBuilderBendLineColorFlag { get; set; }

        [System.Xml.Serialization.XmlElement("BoostBendBuilderBendLineTypeDownFlag")]
        public int BoostBendBuilderBendLineTypeDownFlag { get; set; }

        [System.Xml.Serialization.XmlElement("BoostBendBuilderBendLineTypeUpFlag")]
        public int BoostBendBuilderBendLineTypeUpFlag { get; set; }

        [System.Xml.Serialization.XmlElement("BoostBendBuilderBendMethodFlag")]
        public int BoostBendBuilderBendMethodFlag { get; set; }

        [System.Xml.Serialization.XmlElement("BoostBendBuilderBendTechnicFlag")]
        public int BoostBendBuilderBendTechnicFlag { get; set; }

        [System.Xml.Serialization.XmlElement("BoostBendBuilderBendTypeFlag")]
        public int BoostBendBuilderBendTypeFlag { get; set; }

        [System.Xml.Serialization.XmlElement("BoostBendBuilderAttributesLibFileName")]
        public string BoostBendBuilderAttributesLibFileName { get; set; }

        [System.Xml.Serialization.XmlElement("BoostBendBuilderIgnoreThicknessForAttributes")]
        public bool BoostBendBuilderIgnoreThicknessForAttributes { get; set; }

        [System.Xml.Serialization.XmlElement("BoostBendBuilderIgnoreInnerRadiusForAttributes")]
        public bool BoostBendBuilderIgnoreInnerRadiusForAttributes { get; set; }

        /// <summary>
        /// The material converter has a flag and a table file name. The constructor sets neither,
        /// so a new instance has the flag false and no table file name.
        /// </summary>
        [System.Xml.Serialization.XmlElement("MaterialConverterActivate")]
        public bool MaterialConverterActivate { get; set; }

        [System.Xml.Serialization.XmlElement("MaterialConverterTableFileName")]
        public string MaterialConverterTableFileName { get; set; }

        /// <summary>
        /// MoveToFirstQuadrantActivate stands outside the groups and also defaults to false.
        /// </summary>
        [System.Xml.Serialization.XmlElement("MoveToFirstQuadrantActivate")]
        public bool MoveToFirstQuadrantActivate { get; set; }
    }
}
