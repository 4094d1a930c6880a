// Stand-in for AutoCAD's headless console (accoreconsole.exe), which cannot be had here. It plays the console with
// the publisher's command extension loaded: "/i <drawing> /s <script> [/l <lang>]" runs the script's commands on the
// drawing and writes the files they name. A drawing here is a text file; its "Layout=<name>" lines name its paper
// layouts (the model layout is always there). Prompts the script leaves unanswered are read from standard input.
// Output is UTF-16 with CRLF line ends, as the real console writes it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Pdf;

namespace AcCoreConsole
{
    internal static class Program
    {
        private const string Model = "Model";

        private static string drawing = "";
        private static Queue<string> script = new Queue<string>();
        private static TextWriter output = TextWriter.Null;

        private static int Main(string[] args)
        {
            output = new StreamWriter(Console.OpenStandardOutput(), new UnicodeEncoding(false, false)) { AutoFlush = true, NewLine = "\r\n" };
            try
            {
                drawing = Argument(args, "/i");
                var scriptFile = Argument(args, "/s");
                if (!File.Exists(drawing)) throw new FileNotFoundException("Drawing not found: " + drawing);
                output.WriteLine("Redirect stdout (file: " + drawing + ").");
                script = new Queue<string>(scriptFile.Length > 0 ? File.ReadAllLines(scriptFile) : new string[0]);
                while (NextLine(false) is string command)
                {
                    if (Run(command.Trim()))
                        break;
                }
                return 0;
            }
            catch (Exception ex)
            {
                output.WriteLine("Error: " + ex.Message);
                return 1;
            }
        }

        /// <summary>Carries out one command; true when the console quits.</summary>
        private static bool Run(string command)
        {
            output.WriteLine("Command: " + command);
            switch (command.TrimStart('.', '_', '-').ToUpperInvariant())
            {
                case "":
                    break;
                case "FILEDIA":
                case "CMDDIA":
                case "SECURELOAD":
                case "NEXTFIBERWORLD":
                case "NETLOAD":
                    output.WriteLine(Answer());
                    break;
                case "SAVEAS":
                    SaveAs();
                    break;
                case "PUBLISHMODEL2PDF":
                    WritePdf(Path.ChangeExtension(drawing, ".pdf"), new[] { Model });
                    break;
                case "PUBLISHLAYOUTS2PDF":
                    WritePdf(Path.ChangeExtension(drawing, ".pdf"), PaperLayouts());
                    break;
                case "PUBLISH2PDF":
                    WritePdf(Path.ChangeExtension(drawing, ".pdf"), Layouts());
                    break;
                case "PUBLISHSEPARATELAYOUTS2PDF":
                    // Pages count from 1, both ends included.
                    var from = Math.Max(int.Parse(Answer()), 1);
                    var to = int.Parse(Answer());
                    WritePdf(Path.ChangeExtension(drawing, ".pdf"), PaperLayouts().Skip(from - 1).Take(to - from + 1));
                    break;
                case "PLOT":
                    ListLayouts();
                    break;
                case "PUBLISH":
                    Publish(Answer());
                    break;
                case "QUIT":
                    // A changed drawing asks whether to discard the changes; a script may answer it.
                    if (script.Count > 0 && script.Peek().Trim().Length == 1) NextLine(false);
                    return true;
                default:
                    output.WriteLine("Unknown command \"" + command + "\".");
                    break;
            }
            return false;
        }

        /// <summary>SAVEAS: format (DXF: its options up to a blank line), then the file name.</summary>
        private static void SaveAs()
        {
            var format = Answer();
            var options = new List<string>();
            if (format.Equals("DXF", StringComparison.OrdinalIgnoreCase))
            {
                for (var option = Answer(); option.Length > 0; option = Answer())
                    options.Add(option);
            }
            var target = Answer().Trim('"');
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(target)));
            if (options.Count > 0 || format.Equals("DXF", StringComparison.OrdinalIgnoreCase))
            {
                var version = new string(options.SelectMany(o => o).Where(char.IsDigit).ToArray());
                File.WriteAllText(target, "0\r\nSECTION\r\n2\r\nHEADER\r\n9\r\n$ACADVER\r\n1\r\n" + version + "\r\n0\r\nENDSEC\r\n" +
                                          string.Concat(Layouts().Select(l => "999\r\n" + l + "\r\n")) + "0\r\nEOF\r\n");
            }
            else
            {
                File.Copy(drawing, target, true);
            }
            output.WriteLine("Saved " + format + " " + target);
        }

        /// <summary>-PLOT with a detailed configuration and "?": lists the drawing's layouts.</summary>
        private static void ListLayouts()
        {
            output.WriteLine("Detailed plot configuration? [Yes/No] <No>: " + Answer());
            output.WriteLine("Enter a layout name or [?] <Model>: " + Answer());
            output.WriteLine("Layout(s) in drawing:");
            foreach (var layout in Layouts())
                output.WriteLine(layout);
            output.WriteLine("");
        }

        /// <summary>-PUBLISH with a sheet list (DSD) file: writes the sheets into the target PDF(s).</summary>
        private static void Publish(string dsdFile)
        {
            var lines = File.ReadAllLines(dsdFile.Trim('"'));
            string Value(string key) => lines.Where(l => l.StartsWith(key + "=")).Select(l => l.Substring(key.Length + 1)).FirstOrDefault() ?? "";
            var sheets = lines.Where(l => l.StartsWith("Layout=")).Select(l => l.Substring(7)).ToList();
            if (Value("Type") == "5")
                sheets.ForEach(s => WritePdf(Path.Combine(Value("OUT"), Path.GetFileNameWithoutExtension(drawing) + "-" + s + ".pdf"), new[] { s }));
            else
                WritePdf(Value("DWF"), sheets);
        }

        private static void WritePdf(string fileName, IEnumerable<string> layouts)
        {
            var known = Layouts();
            var sheets = layouts.ToList();
            if (sheets.Count == 0 || sheets.Any(s => !known.Contains(s)))
                throw new InvalidOperationException("No layout to publish or unknown layout: " + string.Join(", ", sheets));
            using (var pdf = new PdfDocument())
            {
                foreach (var sheet in sheets)
                {
                    var page = pdf.AddPage();
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                }
                pdf.Info.Title = Path.GetFileName(drawing) + ": " + string.Join(", ", sheets);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
                pdf.Save(fileName);
            }
            output.WriteLine("Published " + sheets.Count + " sheet(s) to " + fileName);
        }

        private static List<string> Layouts() => new[] { Model }.Concat(PaperLayouts()).ToList();

        private static IEnumerable<string> PaperLayouts() =>
            File.ReadAllLines(drawing).Where(l => l.StartsWith("Layout=")).Select(l => l.Substring(7).Trim());

        /// <summary>The next answer to a prompt: the script's next line, else a line of standard input.</summary>
        private static string Answer() => NextLine(true) ?? throw new EndOfStreamException("No answer to the prompt.");

        private static string? NextLine(bool readInput)
        {
            while (script.Count > 0)
            {
                var line = script.Dequeue();
                if (!line.StartsWith(";")) return line;
            }
            return readInput ? Console.In.ReadLine()?.Trim('\u001b') : null;
        }

        private static string Argument(string[] args, string name)
        {
            var i = Array.FindIndex(args, a => a.Equals(name, StringComparison.OrdinalIgnoreCase));
            return i >= 0 && i + 1 < args.Length ? args[i + 1] : "";
        }
    }
}
