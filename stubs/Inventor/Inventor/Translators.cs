// Stand-in for Inventor's translator add-ins (namespace Inventor of the Inventor interop), which cannot be had here.
// Each translator is found by its client id and writes the file the data medium names from the stand-in document
// (see Documents.cs): DWG/DXF per drawing sheet, PDF pages per sheet, and STEP, SAT, STL and JT files of a model,
// each a small file of its format's frame naming the source and the options.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Pdf;

namespace Inventor
{
    public class TranslatorAddIn : ApplicationAddIn
    {
        private readonly Action<Document, NameValueMap, string> write;

        private TranslatorAddIn(string clientId, string displayName, Action<Document, NameValueMap, string> write)
            : base(clientId, displayName)
        {
            this.write = write;
        }

        internal static IEnumerable<ApplicationAddIn> All() => new[]
        {
            new TranslatorAddIn("{C24E3AC2-122E-11D5-8E91-0010B541CD80}", "Translator: DWG", WriteDwg),
            new TranslatorAddIn("{0AC6FD96-2F4D-42CE-8BE0-8AEA580399E4}", "Translator: PDF", WritePdf),
            new TranslatorAddIn("{89162634-02B6-11D5-8E80-0010B541CD80}", "Translator: SAT", (d, o, f) => WriteModel(d, o, f, "SAT", "700 0 1 0\r\n", "End-of-ACIS-data\r\n")),
            new TranslatorAddIn("{90AF7F40-0C01-11D5-8E83-0010B541CD80}", "Translator: STEP", (d, o, f) => WriteModel(d, o, f, "STEP", "ISO-10303-21;\r\nHEADER;\r\n", "ENDSEC;\r\nEND-ISO-10303-21;\r\n")),
            new TranslatorAddIn("{533E9A98-FC3B-11D4-8E7E-0010B541CD80}", "Translator: STL", WriteStl),
            new TranslatorAddIn("{16625A0E-F58C-4488-A969-E7EC4F99CACD}", "Translator: JT", (d, o, f) => WriteModel(d, o, f, "JT", "Version 10.8 JT\r\n", "")),
        };

        public void SaveCopyAs(object SourceObject, TranslationContext Context, NameValueMap Options, DataMedium TargetData)
        {
            if (!(SourceObject is Document document)) throw new ArgumentException("The source is no document.");
            if (string.IsNullOrEmpty(TargetData?.FileName)) throw new ArgumentException("The data medium names no file.");
            write(document, Options ?? new NameValueMap(), TargetData.FileName);
        }

        private static string OptionsText(NameValueMap options) =>
            string.Join("; ", options.Cast<KeyValuePair<string, object>>().Select(o => o.Key + "=" + o.Value));

        private static void WriteModel(Document document, NameValueMap options, string fileName, string format, string head, string tail)
        {
            if (!(document is PartDocument || document is AssemblyDocument)) throw new ArgumentException(format + " needs a part or an assembly.");
            File.WriteAllText(fileName, head + "/* " + format + " of " + document.DisplayName + " (" + OptionsText(options) + ") */\r\n" + tail);
        }

        private static void WriteStl(Document document, NameValueMap options, string fileName)
        {
            if (!(document is PartDocument || document is AssemblyDocument)) throw new ArgumentException("STL needs a part or an assembly.");
            var name = Path.GetFileNameWithoutExtension(document.DisplayName);
            // Output file type 0 is binary: an 80-byte header and the count of triangles; 1 is ASCII.
            if (Convert.ToInt32(options.get_Value("OutputFileType") ?? 0) == 0)
                File.WriteAllBytes(fileName, Encoding.ASCII.GetBytes(name.PadRight(80).Substring(0, 80)).Concat(new byte[4]).ToArray());
            else
                File.WriteAllText(fileName, "solid " + name + "\r\nendsolid " + name + "\r\n");
        }

        /// <summary>DWG or DXF (as the option ini file's DESTINATION DXF says); a drawing of several sheets gives a file a sheet.</summary>
        private static void WriteDwg(Document document, NameValueMap options, string fileName)
        {
            if (!(document is DrawingDocument drawing)) throw new ArgumentException("DWG needs a drawing.");
            var ini = options.get_Value("Export_Acad_IniFile") as string;
            if (ini == null || !File.Exists(ini)) throw new FileNotFoundException("The DWG option file does not exist.", ini);
            var settings = File.ReadAllLines(ini);
            var dxf = settings.Contains("DESTINATION DXF=Yes");
            var sheets = drawing.Sheets.Cast<Sheet>().ToList();
            var names = sheets.Select(s => s.Name.Split(':')[0]).ToList();
            for (var i = 0; i < sheets.Count; i++)
            {
                var target = sheets.Count == 1 ? fileName : Path.Combine(Path.GetDirectoryName(fileName),
                    Path.GetFileNameWithoutExtension(fileName) + "_" + (names.Count(n => n == names[i]) > 1 ? names[i] + "_" + (i + 1) : names[i]) + Path.GetExtension(fileName));
                var header = string.Join("\r\n", settings.Where(s => s.Contains("=")).Select(s => "999\r\n" + s));
                File.WriteAllText(target, dxf
                    ? "999\r\n" + document.DisplayName + " " + sheets[i].Name + "\r\n" + header + "\r\n0\r\nSECTION\r\n2\r\nENTITIES\r\n0\r\nENDSEC\r\n0\r\nEOF\r\n"
                    : "AC1032 " + document.DisplayName + " " + sheets[i].Name + "\r\n" + string.Join("\r\n", settings) + "\r\n");
            }
        }

        /// <summary>A page a sheet, from the "PublishFromPage" to the "PublishToPage" sheet (counted from 1); a model gives one page.</summary>
        private static void WritePdf(Document document, NameValueMap options, string fileName)
        {
            var pages = new List<string> { document.DisplayName };
            if (document is DrawingDocument drawing)
            {
                var from = Convert.ToInt32(options.get_Value("PublishFromPage") ?? 1);
                var to = Convert.ToInt32(options.get_Value("PublishToPage") ?? drawing.Sheets.Count);
                pages = drawing.Sheets.Cast<Sheet>().Skip(from - 1).Take(to - from + 1).Select(s => s.Name).ToList();
                if (pages.Count == 0) throw new ArgumentException("No sheet in the range " + from + " to " + to + ".");
            }
            using (var pdf = new PdfDocument())
            {
                pages.ForEach(p => pdf.AddPage());
                pdf.Info.Title = document.DisplayName + ": " + string.Join(", ", pages);
                pdf.Save(fileName);
            }
        }
    }
}
