/*
 * Builds the text of a DSD sheet description that tells the console publisher which drawing
 * layouts to plot and where to write the PDF, and saves it to disk. CreateDsdFile validates its
 * arguments and calls CreateDsdContent, which writes fixed sections plus one sheet section per
 * layout. It then creates the DSD's folder if needed and writes the file as UTF-16. OrderLayouts
 * moves Model to the front when it is present. TargetType and the Pdf properties feed the option
 * lines and can be set before either call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Ixsato.AutoCadPublisher.Pdf.TrueViewCoreConsole
{
    public class DsdFileBuilder
    {
        private const string Model = "Model";

        /// <summary>
        /// Both values are written into the header sections, and nothing in this class changes
        /// them.
        /// </summary>
        private string Dwf6Version { get; set; } = "1";
        private string Dwf6MinorVersion { get; set; } = "1";

        public TargetTypeEnum TargetType { get; set; } = TargetTypeEnum.PdfSingleSheet;

        /// <summary>
        /// The numeric value is written as Type in the Target section, so changing a number changes
        /// the generated file.
        /// </summary>
        public enum TargetTypeEnum
        {
            PdfSingleSheet = 5,
            PdfMultiSheet = 6
        }

        /// <summary>
        /// Bools are written through bool.ToString, giving True or False, unlike the fixed TRUE and
        /// FALSE literals further down.
        /// </summary>
        public bool PdfIncludeHyperlinks { get; set; } = true;
        public bool PdfCreateBookmarks { get; set; } = true;
        public bool PdfCaptureFontsInDrawing { get; set; } = true;
        public bool PdfConvertTextToGeometry { get; set; } = false;
        public int PdfVectorResolution { get; set; } = 1200;
        public int PdfRasterResolution { get; set; } = 400;

        public bool PdfPlotStampOn { get; set; } = false;

        public bool PdfLineMerge { get; set; } = false;

        /// <summary>
        /// A new builder replaces this one at the start of every CreateDsdContent call, so no text
        /// carries over between calls.
        /// </summary>
        private StringBuilder dsd;

        /// <summary>
        /// Does no argument checks of its own; a null layouts array throws from Contains inside
        /// OrderLayouts.
        /// </summary>
        public string CreateDsdContent(string dwgFile, string[] layouts, string outputPath, string outputFileName)
        {
            dsd = new StringBuilder();
            // The DWG line uses the value returned by GetSafePath, while OriginalSheetPath keeps
            // dwgFile exactly as it was passed in.
            var safeDwgName = AcCoreConsoleTools.PathHelper.GetSafePath(dwgFile);

            dsd.AppendLine("[DWF6Version]");
            dsd.AppendLine($"Ver={Dwf6Version}");
            dsd.AppendLine("[DWF6MinorVersion]");
            dsd.AppendLine($"MinorVer={Dwf6MinorVersion}");
            var withoutExtension = Path.GetFileNameWithoutExtension(outputFileName);
            var layoutToBePublished = OrderLayouts(layouts);
            foreach (var layout in layoutToBePublished)
            {
                // Each sheet name joins the output base name and the layout; for example, Part.pdf
                // with Layout1 gives [DWF6Sheet:Part-Layout1].
                var safeLayoutName = withoutExtension + "-" + layout;
                dsd.AppendLine($"[DWF6Sheet:{safeLayoutName}]");
                dsd.AppendLine($"DWG={safeDwgName}");
                dsd.AppendLine($"Layout={layout}");
                dsd.AppendLine($"Setup=");
                dsd.AppendLine($"OriginalSheetPath={dwgFile}");
                dsd.AppendLine($"Has Plot Port=0");
                dsd.AppendLine($"Has3DDWF=0");
            }

            dsd.AppendLine($"[Target]");
            // The enum is cast to int, so PdfMultiSheet writes Type=6.
            dsd.AppendLine($"Type={(int)TargetType}");
            // The full output path is the folder plus the file name; for example, out and Part.pdf
            // give out\Part.pdf.
            dsd.AppendLine($"DWF={Path.Combine(outputPath, outputFileName)}");
            dsd.AppendLine($"OUT={outputPath}");
            dsd.AppendLine($"PWD=");

            dsd.AppendLine($"[PdfOptions]");
            dsd.AppendLine($"IncludeHyperlinks={PdfIncludeHyperlinks}");
            dsd.AppendLine($"CreateBookmarks={PdfCreateBookmarks}");
            dsd.AppendLine($"CaptureFontsInDrawing={PdfCaptureFontsInDrawing}");
            dsd.AppendLine($"ConvertTextToGeometry={PdfConvertTextToGeometry}");
            dsd.AppendLine($"VectorResolution={PdfVectorResolution}");
            dsd.AppendLine($"RasterResolution={PdfRasterResolution}");
            dsd.AppendLine($"[AutoCAD Block Data]");
            dsd.AppendLine($"IncludeBlockInfo=0");
            dsd.AppendLine($"BlockTmplFilePath=");
            dsd.AppendLine($"[SheetSet Properties]");
            dsd.AppendLine($"IsSheetSet=FALSE");
            dsd.AppendLine($"IsHomogeneous=FALSE");
            dsd.AppendLine($"SheetSet Name=");
            dsd.AppendLine($"NoOfCopies=1");
            dsd.AppendLine($"PlotStampOn={PdfPlotStampOn}");
            dsd.AppendLine($"ViewFile=FALSE");
            dsd.AppendLine($"JobID=0");
            dsd.AppendLine($"SelectionSetName=");
            dsd.AppendLine($"AcadProfile=<<Unnamed Profile>>");
            dsd.AppendLine($"CategoryName=");
            dsd.AppendLine($"LogFilePath=");
            dsd.AppendLine($"IncludeLayer=TRUE");
            dsd.AppendLine($"LineMerge={PdfLineMerge}");
            dsd.AppendLine($"CurrentPrecision=");
            dsd.AppendLine($"PromptForDwfName=FALSE");
            dsd.AppendLine($"PwdProtectPublishedDWF=FALSE");
            dsd.AppendLine($"PromptForPwd=FALSE");
            dsd.AppendLine($"RepublishingMarkups=FALSE");
            dsd.AppendLine($"PublishSheetSetMetadata=FALSE");
            dsd.AppendLine($"PublishSheetMetadata=FALSE");
            dsd.AppendLine($"3DDWFOptions=0 1");

            return dsd.ToString();
        }

        /// <summary>
        /// Null and empty strings both raise ArgumentNullException. An empty layouts array raises
        /// ArgumentException only after the null check has passed.
        /// </summary>
        public void CreateDsdFile(string dsdFileName, string dwgFile, string[] layouts, string outputPath,
            string outputFileName)
        {
            if (string.IsNullOrEmpty(dsdFileName))
            {
                throw new ArgumentNullException("dsdFileName");
            }

            if (string.IsNullOrEmpty(dwgFile))
            {
                throw new ArgumentNullException("dwgFile");
            }

            if (layouts == null)
            {
                throw new ArgumentNullException("layouts");
            }

            if (string.IsNullOrEmpty(outputPath))
            {
                throw new ArgumentNullException("outputPath");
            }

            if (string.IsNullOrEmpty(outputFileName))
            {
                throw new ArgumentNullException("outputFileName");
            }

            if (layouts.Length == 0)
            {
                throw new ArgumentException("Can't be empty array", "layouts");
            }

            // The two paths are checked against invalid path characters, while outputFileName gets
            // the stricter file-name check below.
            if (dsdFileName.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                throw new ArgumentException("Path contains invalid chars", "dsdFileName");
            }

            if (outputPath.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                throw new ArgumentException("Path contains invalid chars", "outputPath");
            }

            // outputFileName must be a bare name, because directory separators are invalid
            // file-name characters; sub\Part.pdf is rejected.
            if (outputFileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new ArgumentException("File name contains invalid chars", "outputFileName");
            }

            string content = CreateDsdContent(dwgFile, layouts, outputPath, outputFileName);

            // When dsdFileName has no directory part, the file goes to the current working folder.
            var dsdDirectory = Path.GetDirectoryName(dsdFileName);
            // A bare dsdFileName has an empty directory part, which is skipped here because
            // CreateDirectory would throw on it.
            if (!string.IsNullOrEmpty(dsdDirectory))
            {
                Directory.CreateDirectory(dsdDirectory);
            }
            // Any existing file is overwritten, and the text is written as UTF-16 with a
            // byte-order mark.
            File.WriteAllText(dsdFileName, content, Encoding.Unicode);
        }

        /// <summary>
        /// Puts Model first and keeps the other layouts in their given order; for example, [A,
        /// Model, B] becomes [Model, A, B]. Repeated Model entries collapse into one, the match is
        /// case-sensitive, and an array without Model is returned as the same instance.
        /// </summary>
        private string[] OrderLayouts(string[] layouts)
        {
            if (!layouts.Contains(Model))
            {
                return layouts;
            }

            var list = new List<string>(new[] { Model });
            list.AddRange(layouts.Where(x => x != Model));
            return list.ToArray();
        }
    }
}
