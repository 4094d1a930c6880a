/*
 * Stamps text and picture watermarks onto every page of the PDF files listed in a publishing
 * request and saves each file over itself. CreateWatermark opens each distinct file and gives
 * every page one XGraphics that draws beneath the existing content. It passes each enabled
 * configuration to the text or picture routine, and either routine can skip pages whose size does
 * not match a configured paper format. Both routines place content through GetPosition; the text
 * routine also rotates about the page centre using GetAngle. Text fonts must be supplied by the
 * font resolver installed in the static constructor, and failures are rewrapped at each level with
 * resource-formatted messages.
 */
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Services;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System.Reflection;
using Ixsato.Watermarks.Properties;
using PdfSharp.Fonts;

namespace Ixsato.Watermarks
{
    public class WatermarkBuilder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WatermarkBuilder"/> class.
        /// </summary>
        /// <param name="vpcCore">The vpc core.</param>
        public WatermarkBuilder(PublisherConfigurationCore vpcCore)
        {
            // VPCCore is set only here; its NamingBuilder produces the watermark text in
            // CreateTextWatermark.
            VPCCore = vpcCore;
        }

        static WatermarkBuilder()
        {
            // Installs the resolver only when none is set, so a resolver registered earlier in the
            // process is kept; because the static constructor runs before any instance is made,
            // fonts built in GetXFont are resolved through it.
            if (PdfSharp.Fonts.GlobalFontSettings.FontResolver == null)
                PdfSharp.Fonts.GlobalFontSettings.FontResolver = new DynamicFontResolver();
        }

        #region Public Methods

        /// <summary>
        /// Creates the watermark.
        /// </summary>
        /// <param name="pr">The publishing request.</param>
        /// <exception cref="System.Exception">$Module:{GetType().Name}.{MethodBase.GetCurrentMethod().Name} | {Message} => {e.Message}</exception>
        public void CreateWatermark(PublishingRequest pr)
        {
            try
            {
                // A request without a file list does nothing rather than throwing.
                if (pr.TempPublishingFullFileNames == null) return;
                // Distinct keeps a path listed twice from being opened, stamped and saved twice,
                // which would stack two copies of each watermark on its pages.
                pr.TempPublishingFullFileNames.Distinct().ToList().ForEach(
                     pdfPath =>
                        {
                            var pdfDocument = OpenPdfDocument(pdfPath);
                            foreach (PdfPage page in pdfDocument.Pages)
                            {
                                // Prepend places the drawing ahead of the page's existing content
                                // stream, so watermarks appear beneath the page's own text and
                                // graphics; this one graphics object is shared by every
                                // configuration drawn on the page.
                                var gfx = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Prepend);
                                // A null PublishingSettingConfig, CustomProcessesSettings or
                                // configuration list skips all drawing, yet the file is still
                                // saved below.
                                pr.PublishingSettingConfig?.CustomProcessesSettings?.Watermarks.WatermarkConfigurations?.ForEach(
                                        bwc =>
                                        {
                                            if (bwc.Enable)
                                            {
                                                switch (bwc.WatermarkType)
                                                {
                                                    case WatermarkTypes.TextWatermark:
                                                        CreateTextWatermark(pr, bwc, page, gfx);
                                                        break;
                                                    case WatermarkTypes.PictureWatermark:
                                                        CreatePictureWatermark(bwc, page, gfx);
                                                        break;
                                                    case WatermarkTypes.None:
                                                    default:
                                                        // A configuration of type None or an unknown type
                                                        // throws; the outer catch rewraps it and processing
                                                        // of the remaining files stops, while files already
                                                        // saved keep their watermarks.
                                                        throw new ArgumentOutOfRangeException();
                                                }
                                            }
                                        });
                            }
                            // Saves over the source path only after every page has been drawn.
                            pdfDocument.Save(pdfPath);
                        });
            }
            catch (Exception e)
            {
                // The original exception survives only as message text inside the new one.
                throw new Exception(string.Format(Resources.WatermarksProcessesError, GetType().Name, MethodBase.GetCurrentMethod().Name, e.Message));
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the text watermark.
        /// </summary>
        /// <param name="pr">The publishing request.</param>
        /// <param name="bwc">The base watermark configuration.</param>
        /// <param name="page">The page.</param>
        /// <param name="gfx">The GFX.</param>
        /// <exception cref="System.Exception"></exception>
        private void CreateTextWatermark(PublishingRequest pr, BaseWatermarkConfiguration bwc, PdfPage page,
            XGraphics gfx)
        {
            try
            {
                // Configurations of another concrete type are ignored without error.
                if (bwc is not WatermarkTextConfiguration wtc) return;
                // With the format filter on, pages outside the tolerance of the configured paper
                // size get no text.
                if (wtc.EnableSpecificFormatSettings && !IsPageInCorrectFormat(page, wtc.Format)) return;
                var font = GetXFont(wtc);
                // Rotates around the page centre: move the origin to the centre, rotate, then move
                // it back. The state is restored after drawing, so the next watermark on the page
                // starts unrotated.
                var state = gfx.Save();
                gfx.TranslateTransform(page.Width / 2, page.Height / 2);
                gfx.RotateTransform(GetAngle(page, wtc));
                gfx.TranslateTransform(-page.Width / 2, -page.Height / 2);
                var text = VPCCore.NamingBuilder.GetPublishFileNameByConfig(wtc.WatermarkTextSettings,
                    pr.PublishingSettingConfig.BaseSpecificConfig, false);
                // The measured box feeds GetPosition, so centring and offsets use the actual
                // rendered size of this text in this font.
                var size = gfx.MeasureString(text, font);
                // Near/Near makes the drawing point the top-left corner of the text box, which is
                // the corner GetPosition computes.
                var format = new XStringFormat
                    {Alignment = XStringAlignment.Near, LineAlignment = XLineAlignment.Near};
                // Alpha comes from the configuration and only the RGB parts of the configured
                // colour are used, so the colour's own alpha has no effect.
                XBrush brush =
                    new XSolidBrush(XColor.FromArgb(wtc.Alpha, wtc.Color.SystemColor.R, wtc.Color.SystemColor.G,
                        wtc.Color.SystemColor.B));
                // Positions are computed in unrotated page space; the transform set above then
                // turns the placed text about the page centre.
                gfx.DrawString(text, font, brush,
                    new XPoint(GetPosition(wtc.LocationType, page.Width, size.Width, wtc.SpecificLocationAxisX),
                        GetPosition(wtc.LocationType, page.Height, size.Height, wtc.SpecificLocationAxisY)), format);
                gfx.Restore(state);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.ErrorDuringCreateTextWatermark, GetType().Name, MethodBase.GetCurrentMethod().Name, e.Message));
            }
        }

        private XFont GetXFont(WatermarkTextConfiguration wtc)
        {
            try
            {
                // Regular is the empty flag set, so OR-ing bold, italic and underline onto it
                // yields the combined style; bold and italic are what the font resolver receives
                // to pick a font file.
                var xFontStyle = XFontStyleEx.Regular;
                if (wtc.Bold) xFontStyle |= XFontStyleEx.Bold;
                if (wtc.Italic) xFontStyle |= XFontStyleEx.Italic;
                if (wtc.Underline) xFontStyle |= XFontStyleEx.Underline;
                return new XFont(wtc.Font.Font.Name, wtc.FntSize.Size, xFontStyle, XPdfFontOptions.UnicodeDefault);
            }
            catch (Exception e)
            {
                // Unlike most catches here, this one keeps the original exception as the inner
                // exception and names the configured font in the message.
                throw new Exception(string.Format(Resources.UnableGettingFont, GetType().Name,
                    MethodBase.GetCurrentMethod().Name, wtc.Font, e.Message), e);
            }
        }

        /// <summary>
        /// Creates the picture watermark.
        /// </summary>
        /// <param name="bwc">The base watermark configuration.</param>
        /// <param name="page">The page.</param>
        /// <param name="gfx">The GFX.</param>
        /// <exception cref="System.ArgumentNullException">The image file name '{wpc.PictureFileName}' does not exist.</exception>
        /// <exception cref="System.Exception">$Module:{GetType().Name}.{MethodBase.GetCurrentMethod().Name} => {e.Message}</exception>
        private void CreatePictureWatermark(BaseWatermarkConfiguration bwc, PdfPage page, XGraphics gfx)
        {
            try
            {
                if (bwc is not WatermarkPictureConfiguration wpc) return;
                if (wpc.EnableSpecificFormatSettings && !IsPageInCorrectFormat(page, wpc.Format)) return;
                var image = OpenImage(wpc);
                // A null image becomes an exception here, which the catch below rewraps with its
                // own message.
                if (image == null) throw new ArgumentNullException(string.Format(Resources.TheImageFileDoesNotExist, wpc.PictureFileName));
                // Converts pixels to points at 72 per inch. For example, 300 px at 150 dpi gives
                // 144 pt; the height uses the vertical resolution.
                var xWidth = image.PixelWidth * 72 / image.HorizontalResolution;
                var xHeight = image.PixelHeight * 72 / image.VerticalResolution;
                // Pictures get no rotation; x is placed from page and image width, y from page and
                // image height.
                gfx.DrawImage(
                        image,
                        GetPosition(wpc.LocationType, page.Width, xWidth, wpc.SpecificLocationAxisX), GetPosition(wpc.LocationType, page.Height, xHeight, wpc.SpecificLocationAxisY),
                         xWidth,
                         xHeight);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.ErrorDuringCreatePictureWatermark, GetType().Name, MethodBase.GetCurrentMethod().Name, e.Message));
            }
        }
        private bool IsPageInCorrectFormat(PdfPage page, PaperFormat wpcFormat)
        {
            try
            {
                bool isOk = false;
                // A page matches when both width and height are within 10 mm of the configured
                // format in the same orientation. For example, an A4 format of 210 by 297 mm
                // against a Letter page of 215.9 by 279.4 mm passes on width (5.9) but fails on
                // height (17.6), and a landscape A4 page fails because the axes are not swapped.
                if (Math.Abs(wpcFormat.AxisX - page.Width.Millimeter) < 10)
                {
                    if (Math.Abs(wpcFormat.AxisY - page.Height.Millimeter) < 10)
                    {
                        isOk = true;
                    }
                }
                return isOk;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.ErrorDuringCreatePictureWatermark, GetType().Name,
                    MethodBase.GetCurrentMethod().Name, e.Message));
            }
        }

        private XImage OpenImage(WatermarkPictureConfiguration wpc)
        {
            try
            {
                XImage? xImage = null;
                // Chooses the image source by the configured location; NotDefined and unknown
                // values throw, and every failure is rewrapped with the file name.
                switch (wpc.FileLocation)
                {
                    case FileLocations.LocalDirectory:
                        xImage = OpenImageInLocalDirectory(wpc.PictureFileName);
                        break;
                    case FileLocations.VaultDirectory:
                        xImage = OpenImageInVaultDirectory(wpc.PictureFileName);
                        break;
                    case FileLocations.NotDefined:
                    default:
                        throw new ArgumentOutOfRangeException(string.Format(Resources.TheFileLocationsTypeDoesNotExist, wpc.FileLocation));
                }
                return xImage;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.IncorrectOpenFile, GetType().Name, MethodBase.GetCurrentMethod().Name, wpc.PictureFileName, e.Message));
            }
        }
        private XImage? OpenImageInLocalDirectory(string imageName)
        {
            try
            {
                // The existence check turns a missing file into a message naming it before
                // XImage.FromFile is attempted.
                if (!FileLibrary.IsExistingFileInLocalDirectory(imageName))
                {
                    throw new ArgumentException(string.Format(Resources.TheImageFileDoesNotExist, imageName));
                }
                return XImage.FromFile(imageName);
            }
            catch (Exception e)
            {
                // Rethrows only the message text as a plain Exception; OpenImage then wraps it
                // again with the file name.
                throw new Exception(e.Message);
            }
        }

        private XImage? OpenImageInVaultDirectory(string imageName)
        {
            try
            {
                return null;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        private PdfDocument OpenPdfDocument(string pdfName)
        {
            try
            {
                // A missing PDF is reported with its path before PdfReader tries to open it.
                if (!FileLibrary.IsExistingFileInLocalDirectory(pdfName))
                {
                    throw new ArgumentException(string.Format(Resources.ThePdfFileDoesNotExist, pdfName));
                }
                // Opening with just a path gives a modifiable document, which the later Save in
                // CreateWatermark needs.
                var pdfDocument = PdfReader.Open(pdfName);
                // Version 14 stands for PDF 1.4, the first version with transparency, which the
                // semi-transparent text brush relies on; documents already at a newer version keep
                // it.
                if (pdfDocument.Version < 14)
                    pdfDocument.Version = 14;
                return pdfDocument;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.ErrorDuringOpenPdfDocument, GetType().Name, MethodBase.GetCurrentMethod().Name, pdfName, e.Message));
            }
        }

        /// <summary>
        /// Gets the angle.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <param name="bwc">The base watermark configuration.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">$Module:{GetType().Name}.{MethodBase.GetCurrentMethod().Name} | {Message} => {e.Message}</exception>
        private double GetAngle(PdfPage page, BaseWatermarkConfiguration? bwc)
        {
            try
            {
                double angle = 0;
                // A null configuration or a location type outside these cases leaves the angle at
                // 0.
                switch (bwc?.LocationType)
                {
                    case WatermarkLocationTypes.TopLeft:
                    case WatermarkLocationTypes.TopRight:
                        break;
                    case WatermarkLocationTypes.BottomLeft:
                        angle = -90;
                        break;
                    case WatermarkLocationTypes.BottomRight:
                        // Negated angle of the page diagonal in degrees. For an A4 page of 595 by
                        // 842 pt, atan(842 / 595) ≈ 54.75, giving -54.75; combined with the
                        // centred placement GetPosition gives this type, the text lies along the
                        // diagonal.
                        angle = -Math.Atan(page.Height / (double)page.Width) * 180 / Math.PI;
                        break;
                    case WatermarkLocationTypes.Specific:
                        // Specific uses the configured rotation in degrees unchanged.
                        angle = bwc.SpecificLocationRotation;
                        break;
                }
                return angle;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.UnableGettingAngelByLocation, GetType().Name, MethodBase.GetCurrentMethod().Name, bwc?.LocationType.GetDescription(), e.Message));
            }
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <param name="watermarkLocationType">Type of the watermark location.</param>
        /// <param name="page">The page.</param>
        /// <param name="sizeHeight">Height of the size.</param>
        /// <param name="offset">The offset.</param>
        /// <returns></returns>
        private double GetPosition(WatermarkLocationTypes watermarkLocationType, XUnit page, double sizeHeight, int offset)
        {
            // Serves both axes: page is the page length on that axis and sizeHeight the content
            // length on that axis, both in points.
            double position = 0;
            switch (watermarkLocationType)
            {
                case WatermarkLocationTypes.TopLeft:
                case WatermarkLocationTypes.BottomLeft:
                case WatermarkLocationTypes.BottomRight:
                    // Centres on the axis; a 595 pt wide page and 200 pt wide text give (595 -
                    // 200) / 2 = 197.5.
                    position = (page - sizeHeight) / 2;
                    break;
                case WatermarkLocationTypes.Specific:
                    // The offset is counted back from the far edge: with 595, 200 and an offset of
                    // 50 the result is 345, so the content ends 50 pt before the page's right or
                    // bottom edge.
                    position = page - sizeHeight - offset;
                    break;
                case WatermarkLocationTypes.TopRight:
                default:
                    // TopRight and any other value place the content at 0, the page origin on that
                    // axis.
                    position = 0;
                    break;
            }
            return position;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Private setter; assigned only in the constructor.
        /// </summary>
        internal PublisherConfigurationCore VPCCore { get; private set; }

        #endregion
    }
}
