/*
 * Holds what the configuration controls share through one instance: settable grid row height and
 * colours, helpers that find the selected row or column of a grid, tab icon lists keyed by the
 * page's SystemName, next free configuration ids, and the texts that combo boxes offer. Most
 * choice lists are built once, when the instance is created. InstalledFontItems is built on its
 * first read and cached. ConversionDateFormatItems, PublishersJobs, StandardDwfJobs and the two
 * list-returning methods produce a new list on every call. Only ConversionDateFormatItems reads
 * the core passed to the constructor.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using Ixsato.ADC.Common4VLT.VaultPublisher;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;

namespace Ixsato.VaultPublisherConfiguration
{
    /// <summary>
    /// What the configuration controls share: grid colours and row height, the choices their lists
    /// offer, and new configuration ids.
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// A null core is stored without a check and fails only when ConversionDateFormatItems is
        /// read.
        /// </summary>
        public Utils(PublisherConfigurationCore vpcCore)
        {
            VPCCore = vpcCore;
        }

        private PublisherConfigurationCore VPCCore { get; }

        #region grids
        /// <summary>
        /// Default row height of 22; it can be set, and every control reading this instance then
        /// sees the new value.
        /// </summary>
        public int DataGridRowHeight { get; set; } = 22;

        public Color SelectedDataGridViewRow { get; set; } = Color.FromArgb(204, 232, 255);

        public Color DataGridViewRowInfo { get; set; } = Color.FromArgb(225, 240, 255);

        public Color DataGridViewRowWarning { get; set; } = Color.FromArgb(255, 245, 200);

        /// <summary>
        /// Error rows get a background and a fore colour, while info and warning rows get only a
        /// background.
        /// </summary>
        public Color DataGridViewRowErrorBackgroundColor { get; set; } = Color.FromArgb(255, 220, 220);

        public Color DataGridViewRowErrorForeColor { get; set; } = Color.DarkRed;

        /// <summary>The row of the current cell, else of the first selected row; -1 without either.</summary>
        public int GetSelectRowIndex(DataGridView dgv)
        {
            // The current cell wins even when its row is not among the selected rows; a null grid
            // falls through to -1.
            if (dgv?.CurrentCell != null)
            {
                return dgv.CurrentCell.RowIndex;
            }
            // SelectedRows holds only rows selected as a whole, so in cell selection mode with no
            // current cell this gives -1.
            return dgv != null && dgv.SelectedRows.Count > 0 ? dgv.SelectedRows[0].Index : -1;
        }

        /// <summary>The column of the current cell, else of the first selected cell; -1 without either.</summary>
        public int GetSelectColumnIndex(DataGridView dgv)
        {
            if (dgv?.CurrentCell != null)
            {
                return dgv.CurrentCell.ColumnIndex;
            }
            // SelectedCells is filled in every selection mode, so this fallback also works where
            // the row fallback gives -1.
            return dgv != null && dgv.SelectedCells.Count > 0 ? dgv.SelectedCells[0].ColumnIndex : -1;
        }
        #endregion grids

        #region tabs
        /// <summary>The icons of the configuration pages, keyed by their system names.</summary>
        public ImageList GetEntityTypesImageListByConfigControls(List<IConfigControl> configControls)
        {
            // A 32-bit depth keeps the icons' alpha channel, and every added image is scaled to
            // 16×16.
            var imageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            // A null list gives an empty image list; null controls and controls without an icon
            // are skipped; the key is SystemName, which GetImageIndex looks up.
            configControls?.Where(cc => cc?.ControlIcon != null && !imageList.Images.ContainsKey(cc.SystemName))
                           .ToList()
                           .ForEach(cc => imageList.Images.Add(cc.SystemName, cc.ControlIcon));
            return imageList;
        }

        /// <summary>The index of the page's icon in the tab control's image list; -1 without one.</summary>
        public int GetImageIndex(TabControl tabControl, IConfigControl configControl) =>
            tabControl?.ImageList == null || configControl == null ? -1 : tabControl.ImageList.Images.IndexOfKey(configControl.SystemName);
        #endregion tabs

        #region ids
        /// <summary>One more than the highest id of the configurations.</summary>
        public int GetConfigId(IEnumerable<PublishingModuleConfiguration> configurations) =>
            configurations == null || !configurations.Any() ? 1 : configurations.Max(c => c.Id) + 1;

        /// <summary>One more than the highest id of the Pack and Go rules.</summary>
        public int GetPackAndGoConfigId(IEnumerable<PackAndGoConfiguration> configurations) =>
            configurations == null || !configurations.Any() ? 1 : configurations.Max(c => c.Id) + 1;
        #endregion ids

        #region choices
        /// <summary>
        /// Each list holds the enum values' descriptions in the order written, and that order is
        /// the order of the combo entries; the lists can be changed, and every control sharing this
        /// instance sees the change.
        /// </summary>
        public List<string> PublishingTargetsTypes { get; } =
            new List<string> { PublishingTargetTypes.PublishingOutFromVault.GetDescription(), PublishingTargetTypes.PublishingIntoVault.GetDescription() };

        public List<string> VaultTargetPathTypes { get; } =
            new List<string> { PublishToVaultTargetPathTypes.ToTheSameFolder.GetDescription(), PublishToVaultTargetPathTypes.FolderSelection.GetDescription() };

        public List<string> InvPublishRanges { get; } =
            new List<string> { InventorDrawingPublishRanges.AllSheets.GetDescription(), InventorDrawingPublishRanges.CurrentSheet.GetDescription(), InventorDrawingPublishRanges.SheetRange.GetDescription() };

        public List<string> RasterSourceDocuments { get; } =
            new List<string> { RasterSourceDocumentTypes.Drawing.GetDescription(), RasterSourceDocumentTypes.Model.GetDescription() };

        public List<string> RasterPublicationMethodValues { get; } =
            new List<string> { RasterPublicationMethods.BitmapMethod.GetDescription(), RasterPublicationMethods.PdfMethod.GetDescription() };

        public List<string> StepApplicationProtocols { get; } =
            new List<string> { StepApplicationProtocol.AutomaticDesignIS.GetDescription(), StepApplicationProtocol.AutomaticDesignDIS.GetDescription(), StepApplicationProtocol.DraftDriven.GetDescription() };

        public List<string> WatermarksTypes { get; } =
            new List<string> { WatermarkTypes.Text.GetDescription(), WatermarkTypes.Picture.GetDescription() };

        public List<string> WatermarksLocations { get; } =
            new List<string> { WatermarkLocationTypes.Horizontal.GetDescription(), WatermarkLocationTypes.Vertical.GetDescription(), WatermarkLocationTypes.Diagonal.GetDescription(), WatermarkLocationTypes.SpecificLocation.GetDescription() };

        /// <summary>
        /// Qualified with Enums because inside this class the plain name FileLocations means this
        /// property, not the enum.
        /// </summary>
        public List<string> FileLocations { get; } =
            new List<string> { Enums.FileLocations.Local.GetDescription(), Enums.FileLocations.Vault.GetDescription() };

        public List<string> AdjustPictureTypesDescriptions { get; } =
            new List<string> { AdjustPictureTypes.NA.GetDescription(), AdjustPictureTypes.AdjustHorizontally.GetDescription(), AdjustPictureTypes.AdjustVertically.GetDescription() };

        /// <summary>
        /// Returns a new list on every call, in the fixed order BMP, GIF, JPG, PNG, TIFF.
        /// </summary>
        public List<string> GetSupportedRasterFormats() =>
            new[] { SupportedRasterFormats.BMP, SupportedRasterFormats.GIF, SupportedRasterFormats.JPG, SupportedRasterFormats.PNG, SupportedRasterFormats.TIFF }.Select(f => f.GetDescription()).ToList();

        /// <summary>Common raster sizes in pixels.</summary>
        public List<RasterResolutionItem> GetResolutions() => new List<RasterResolutionItem>
        {
            new RasterResolutionItem(640, 480),
            new RasterResolutionItem(800, 600),
            new RasterResolutionItem(1024, 768),
            new RasterResolutionItem(1280, 1024),
            new RasterResolutionItem(1600, 1200),
            new RasterResolutionItem(1920, 1080),
            new RasterResolutionItem(2560, 1440),
            new RasterResolutionItem(3840, 2160),
        };

        /// <summary>
        /// Fifteen point sizes from 8 to 72, held as doubles; the whole list can be replaced.
        /// </summary>
        public List<FontSize> DefaultFontSizes { get; set; } =
            new double[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 24, 28, 32, 36, 48, 72 }.Select(s => new FontSize(s)).ToList();

        /// <summary>
        /// Stays null until InstalledFontItems is first read.
        /// </summary>
        private List<FontItem> installedFontItems;

        /// <summary>
        /// The ??= operator reads the installed font families only on the first access; fonts
        /// installed later are not seen by this instance.
        /// </summary>
        public List<FontItem> InstalledFontItems =>
            installedFontItems ??= new InstalledFontCollection().Families.Select(f => new FontItem(f)).ToList();

        /// <summary>
        /// Leaves out system colours such as the window and control colours and any colour that is
        /// not fully opaque, such as Transparent, keeping the KnownColor enum order.
        /// </summary>
        public List<ColorItem> SystemColorItems { get; } =
            System.Enum.GetValues(typeof(KnownColor)).Cast<KnownColor>()
                  .Select(Color.FromKnownColor)
                  .Where(c => !c.IsSystemColor && c.A == 255)
                  .Select(c => new ColorItem(c))
                  .ToList();

        /// <summary>
        /// Read from the core's property services on every access; nothing is cached here.
        /// </summary>
        public List<DateFormatItem> ConversionDateFormatItems => VPCCore.VaultPropertiesServices.ConversionDateFormatItems;

        /// <summary>The publishing jobs the publisher queues, with their default priority.</summary>
        public List<PublisherJobItem> PublishersJobs =>
            System.Enum.GetValues(typeof(PublishingJobTypes)).Cast<PublishingJobTypes>()
                  .Where(j => j != PublishingJobTypes.NA && j != PublishingJobTypes.InventorRasterJobOld)
                  .Select(j => new PublisherJobItem(j.JobTypeToString(), 9))
                  .Where(j => !string.IsNullOrEmpty(j.JobType))
                  .ToList();

        /// <summary>The visualization jobs, one per source format, with their default priority.</summary>
        public List<PublisherJobItem> StandardDwfJobs => new List<PublisherJobItem>
        {
            new PublisherJobItem(PublisherJobNames.DwgToDwf, 10),
            new PublisherJobItem(PublisherJobNames.IamToDwf, 10),
            new PublisherJobItem(PublisherJobNames.IdwToDwf, 10),
            new PublisherJobItem(PublisherJobNames.IpnToDwf, 10),
            new PublisherJobItem(PublisherJobNames.IptToDwf, 10),
            new PublisherJobItem(PublisherJobNames.RfaToDwf, 10),
            new PublisherJobItem(PublisherJobNames.RteToDwf, 10),
            new PublisherJobItem(PublisherJobNames.RvtToDwf, 10),
        };
        #endregion choices
    }
}
