/*
 * Watermark settings for XML storage: a list of watermark entries, each either text or a picture,
 * and a list of paper formats. The shared placement fields (enable flag, location type, optional
 * paper format, X, Y and rotation) sit in SerializableBaseWatermarkConfiguration. Each subclass
 * constructor sets WatermarkType after the base constructor has applied its defaults.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// XmlInclude registers both subclasses so a list typed as the base class can hold either kind;
    /// XmlSerializer marks each such element with an xsi:type attribute and uses it to recreate the
    /// right subclass on load.
    /// </summary>
    [XmlInclude(typeof(SerializableWatermarkTextConfiguration))]
    [XmlInclude(typeof(SerializableWatermarkPictureConfiguration))]
    public class SerializableBaseWatermarkConfiguration
    {        
        public SerializableBaseWatermarkConfiguration()
        {
            // Base defaults are enabled, diagonal location, no specific format settings and zero
            // offsets and rotation; WatermarkType keeps its zero enum value until a subclass
            // constructor sets it.
            Id = 0;
            Enable = true;
            LocationType = WatermarkLocationTypes.Diagonal;
            EnableSpecificFormatSettings = false;
            // A null Format is left out of the XML and reads back as null when the element is
            // absent.
            Format = null;
            SpecificLocationAxisX = 0;
            SpecificLocationAxisY = 0;
            SpecificLocationRotation = 0;
        }

        /// <summary>
        /// Internal ID to identify different watermark settings
        /// </summary>
        [XmlAttribute("Id")]
        public int Id { get; set; }

        [XmlAttribute("Enable")]
        public bool Enable { get; set; }

        [XmlAttribute("WatermarkType")]
        public WatermarkTypes WatermarkType { get; set; }

        [XmlAttribute("LocationType")]
        public WatermarkLocationTypes LocationType { get; set; }

        [XmlAttribute("EnableSpecificFormatSettings")]
        public bool EnableSpecificFormatSettings { get; set; }

        [XmlElement("Format")]
        public PaperFormat Format { get; set; }

        /// <summary>
        /// X, Y and rotation are plain integers and are not range-checked here.
        /// </summary>
        [XmlElement("SpecificLocationAxisX")]
        public int SpecificLocationAxisX { get; set; }

        [XmlElement("SpecificLocationAxisY")]
        public int SpecificLocationAxisY { get; set; }

        [XmlElement("SpecificLocationRotation")]
        public int SpecificLocationRotation { get; set; }

    }
    public class SerializableWatermarkConfiguration
    {
        public SerializableWatermarkConfiguration()
        {
            Formats = new List<SerializablePaperFormat>();
            WatermarkConfigurations = new List<SerializableBaseWatermarkConfiguration>();
        }

        /// <summary>
        /// XmlElement on both lists writes their items as repeated elements directly inside
        /// SerializableWatermarkConfiguration, with no wrapper; a document with neither element
        /// loads with the empty lists the constructor created.
        /// </summary>
        [XmlElement("WatermarkConfigurations")]
        public List<SerializableBaseWatermarkConfiguration> WatermarkConfigurations { get; set; }

        [XmlElement("Formats")]
        public List<SerializablePaperFormat> Formats { get; set; }
    }
    public class SerializableWatermarkTextConfiguration : SerializableBaseWatermarkConfiguration
    {
        public SerializableWatermarkTextConfiguration()
        {
            WatermarkType = WatermarkTypes.Text;

            FontFamilyName = "";
            FontSize = 12;
            ColorName = "";
            // Alpha defaults to 128 and FontSize to 12; neither is range-checked here.
            Alpha = 128;
            Bold = false;
            Italic = false;
            Underline = false;
            // WatermarkTextSettings starts as a new NamingXml rather than null, so it is written
            // even when untouched.
            WatermarkTextSettings = new NamingXml();
        }

        [XmlElement("FontFamilyName")]
        public string FontFamilyName { get; set; }

        [XmlElement("FontSize")]
        public double FontSize { get; set; }

        [XmlElement("Alpha")]
        public int Alpha { get; set; }

        [XmlElement("ColorName")]
        public string ColorName { get; set; }

        [XmlElement("Bold")]
        public bool Bold { get; set; }

        [XmlElement("Italic")]
        public bool Italic { get; set; }

        [XmlElement("Underline")]
        public bool Underline { get; set; }

        [XmlElement("WatermarkTextSettings")]
        public NamingXml WatermarkTextSettings { get; set; }
    }
    public class SerializableWatermarkPictureConfiguration : SerializableBaseWatermarkConfiguration
    {
        public SerializableWatermarkPictureConfiguration()
        {
            WatermarkType = WatermarkTypes.Picture;

            // Picture defaults are a local file location, an empty file name and vertical
            // adjustment.
            FileLocation = FileLocations.Local;
            PictureFileName = string.Empty;
            AdjustPicture = AdjustPictureTypes.AdjustVertically;
        }

        [XmlElement("FileLocation")]
        public FileLocations FileLocation { get; set; }

        [XmlElement("PictureFileName")]
        public string PictureFileName { get; set; }

        [XmlElement("AdjustPicture")]
        public AdjustPictureTypes AdjustPicture { get; set; }
    }

    public class SerializablePaperFormat
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it sets only millimeters, leaving Id
        /// and both axes at zero and FormatDescription null.
        /// </summary>
        public SerializablePaperFormat()
        {
            MeasuringUnit = MeasuringUnits.Millimeters;
        }

        /// <summary>
        /// Sets all five members at once; XmlSerializer does not use this constructor and builds
        /// formats through the parameterless one.
        /// </summary>
        public SerializablePaperFormat(int id, string formatDescription, double axisX, double axisY, MeasuringUnits measuringUnit)
        {
            Id = id;
            FormatDescription = formatDescription;
            AxisX = axisX;
            AxisY = axisY;
            MeasuringUnit = measuringUnit;
        }

        /// <summary>
        /// All five members are stored as attributes on each Formats element.
        /// </summary>
        [XmlAttribute("Id")]
        public int Id { get; set; }

        [XmlAttribute("FormatDescription")]
        public string FormatDescription { get; set; }

        [XmlAttribute("AxisX")]
        public double AxisX { get; set; }

        [XmlAttribute("AxisY")]
        public double AxisY { get; set; }

        [XmlAttribute("MeasuringUnit")]
        public MeasuringUnits MeasuringUnit { get; set; }
    }
}
