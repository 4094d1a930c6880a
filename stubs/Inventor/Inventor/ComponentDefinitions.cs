// Stand-in for Inventor's component definitions, flat patterns and bills of materials (namespace Inventor of the
// Inventor interop), which cannot be had here: only the members Ixsato.InventorPublisher calls, working on the
// stand-in's document files (see Documents.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Inventor
{
    public class ComponentDefinition
    {
        internal ComponentDefinition(object document, string quantity)
        {
            Document = document;
            BOMQuantity = new BOMQuantity(quantity);
        }

        public object Document { get; }

        public BOMQuantity BOMQuantity { get; }
    }

    public class BOMQuantity
    {
        internal BOMQuantity(string unitQuantity) => UnitQuantity = unitQuantity;

        public string UnitQuantity { get; }
    }

    public class PartComponentDefinition : ComponentDefinition
    {
        internal PartComponentDefinition(PartDocument part) : base(part, "Each")
        {
        }
    }

    public class SheetMetalComponentDefinition : PartComponentDefinition
    {
        internal SheetMetalComponentDefinition(PartDocument part, bool hasFlatPattern) : base(part)
        {
            HasFlatPattern = hasFlatPattern;
            DataIO = new DataIO(this);
        }

        public bool HasFlatPattern { get; private set; }

        /// <summary>
        /// This only sets HasFlatPattern and makes no geometry, whereas Inventor's Unfold builds
        /// the flat pattern.
        /// </summary>
        public void Unfold() => HasFlatPattern = true;

        public DataIO DataIO { get; }
    }

    /// <summary>Writes a part's data to a file; here the flat pattern as DXF.</summary>
    public class DataIO
    {
        private readonly SheetMetalComponentDefinition definition;

        internal DataIO(SheetMetalComponentDefinition definition) => this.definition = definition;

        public void WriteDataToFile(string Format, string FileName)
        {
            if (!Format.StartsWith("FLAT PATTERN DXF")) throw new ArgumentException("Unknown data format " + Format);
            if (!definition.HasFlatPattern) throw new InvalidOperationException("The part has no flat pattern.");
            var part = (Document)definition.Document;
            // The file holds only the part name and the format as DXF comments, with an empty
            // ENTITIES section. Inventor writes the flat pattern's geometry.
            File.WriteAllText(FileName, "999\r\n" + part.DisplayName + " flat pattern\r\n999\r\n" + Format + "\r\n0\r\nSECTION\r\n2\r\nENTITIES\r\n0\r\nENDSEC\r\n0\r\nEOF\r\n");
        }
    }

    public class VirtualComponentDefinition : ComponentDefinition
    {
        internal VirtualComponentDefinition(string name, string quantity) : base(null, quantity)
        {
            DisplayName = name;
            PropertySets = new PropertySets(new[] { "Design Tracking Properties|Part Number|" + name });
        }

        public string DisplayName { get; }

        public PropertySets PropertySets { get; }
    }

    public class AssemblyComponentDefinition : ComponentDefinition
    {
        internal AssemblyComponentDefinition(AssemblyDocument assembly) : base(assembly, "Each")
        {
            BOM = new BOM(assembly);
        }

        public BOM BOM { get; }
    }

    public enum BOMViewTypeEnum
    {
        kModelDataBOMViewType = 62465,
        kStructuredBOMViewType = 62466,
        kPartsOnlyBOMViewType = 62467,
    }

    public enum FileFormatEnum
    {
        kMicrosoftAccessFormat = 75521,
        kMicrosoftExcelFormat = 75522,
        kTextFileTabDelimitedFormat = 75524,
        kTextFileCommaDelimitedFormat = 75525,
    }

    public class BOM
    {
        private readonly AssemblyDocument assembly;

        internal BOM(AssemblyDocument assembly) => this.assembly = assembly;

        public bool StructuredViewFirstLevelOnly { get; set; }
        public string StructuredViewDelimiter { get; set; } = ".";
        public bool StructuredViewEnabled { get; set; }
        public bool PartsOnlyViewEnabled { get; set; }

        /// <summary>The enabled views: the model data view, then the structured and parts-only views when enabled.</summary>
        public IEnumerable BOMViews
        {
            get
            {
                var views = new List<BOMView> { new BOMView(BOMViewTypeEnum.kModelDataBOMViewType, Rows(assembly, "", false)) };
                if (StructuredViewEnabled)
                    views.Add(new BOMView(BOMViewTypeEnum.kStructuredBOMViewType, Rows(assembly, "", !StructuredViewFirstLevelOnly)));
                if (PartsOnlyViewEnabled)
                    views.Add(new BOMView(BOMViewTypeEnum.kPartsOnlyBOMViewType, PartsOnly(assembly)));
                return views;
            }
        }

        /// <summary>One row per component line of the assembly, numbered in order; sub-assemblies get child rows.</summary>
        private List<BOMRow> Rows(AssemblyDocument parent, string prefix, bool allLevels)
        {
            var rows = new List<BOMRow>();
            foreach (var line in parent.Values["Component"].Concat(parent.Values["Virtual"].Select(v => "|" + v)))
            {
                var fields = line.Split('|');
                var number = prefix + (rows.Count + 1);
                var quantity = int.Parse(fields.Last());
                if (fields.Length == 3)
                {
                    rows.Add(new BOMRow(number, quantity, new VirtualComponentDefinition(fields[1], fields[2]), null, null));
                    continue;
                }
                var document = Document.Read(Path.Combine(Path.GetDirectoryName(parent.FullFileName), fields[0]));
                var children = allLevels && document is AssemblyDocument sub ? Rows(sub, number + StructuredViewDelimiter, true) : null;
                rows.Add(new BOMRow(number, quantity, new ComponentDefinition(document, "Each"), document.FullFileName, children));
            }
            return rows;
        }

        /// <summary>Parts only: the parts of every level, quantities multiplied up and summed per file.</summary>
        private List<BOMRow> PartsOnly(AssemblyDocument parent)
        {
            var parts = new List<BOMRow>();
            void Collect(List<BOMRow> rows, int factor)
            {
                foreach (var row in rows)
                {
                    if (row.ChildRows is List<BOMRow> children) Collect(children, factor * row.ItemQuantity);
                    else if (parts.FirstOrDefault(p => p.FileName == row.FileName && row.FileName != null) is BOMRow known) known.ItemQuantity += factor * row.ItemQuantity;
                    else parts.Add(new BOMRow((parts.Count + 1).ToString(), factor * row.ItemQuantity, row.ComponentDefinitions[1], row.FileName, null));
                }
            }
            Collect(Rows(parent, "", true), 1);
            return parts;
        }
    }

    public class BOMView
    {
        internal BOMView(BOMViewTypeEnum viewType, List<BOMRow> rows)
        {
            ViewType = viewType;
            BOMRows = rows;
        }

        public BOMViewTypeEnum ViewType { get; }

        public IEnumerable BOMRows { get; }

        /// <summary>Writes the view's rows (item, quantity, file), as an Excel 2003 XML workbook for the Excel format.</summary>
        public void Export(string FileName, FileFormatEnum FileFormat)
        {
            // Only item, quantity and file columns are written, and child rows follow their
            // parent. Inventor exports the view's own columns.
            var lines = new List<string[]> { new[] { "Item", "Qty", "File" } };
            void Add(IEnumerable rows)
            {
                foreach (BOMRow row in rows)
                {
                    lines.Add(new[] { row.ItemNumber, row.ItemQuantity.ToString(), row.FileName ?? "" });
                    if (row.ChildRows != null) Add(row.ChildRows);
                }
            }
            Add(BOMRows);
            var text = new StringBuilder();
            if (FileFormat == FileFormatEnum.kMicrosoftExcelFormat)
            {
                text.AppendLine("<?xml version=\"1.0\"?><Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"><Worksheet ss:Name=\"BOM\"><Table>");
                lines.ForEach(l => text.AppendLine("<Row>" + string.Concat(l.Select(c => "<Cell><Data ss:Type=\"String\">" + System.Security.SecurityElement.Escape(c) + "</Data></Cell>")) + "</Row>"));
                text.AppendLine("</Table></Worksheet></Workbook>");
            }
            else
            {
                // The Access format falls through to this comma-separated text branch, whereas
                // Inventor writes an Access database for it.
                var separator = FileFormat == FileFormatEnum.kTextFileTabDelimitedFormat ? "\t" : ",";
                lines.ForEach(l => text.AppendLine(string.Join(separator, l)));
            }
            File.WriteAllText(FileName, text.ToString());
        }
    }

    public class BOMRow
    {
        internal BOMRow(string itemNumber, int quantity, ComponentDefinition definition, string fileName, List<BOMRow> children)
        {
            ItemNumber = itemNumber;
            ItemQuantity = quantity;
            ComponentDefinitions = new ComponentDefinitions(definition);
            FileName = fileName;
            ReferencedFileDescriptor = fileName == null ? null : new FileDescriptor(fileName);
            ChildRows = children;
        }

        internal string FileName { get; }

        public string ItemNumber { get; }

        public int ItemQuantity { get; internal set; }

        public string TotalQuantity => ItemQuantity.ToString();

        public ComponentDefinitions ComponentDefinitions { get; }

        public FileDescriptor ReferencedFileDescriptor { get; }

        /// <summary>The rows of a sub-assembly; null for a part or a first-level-only view.</summary>
        public IEnumerable ChildRows { get; }
    }

    public class ComponentDefinitions : IEnumerable
    {
        private readonly List<ComponentDefinition> definitions;

        internal ComponentDefinitions(ComponentDefinition definition) => definitions = new List<ComponentDefinition> { definition };

        /// <summary>Counts from 1.</summary>
        public ComponentDefinition this[int Index] => definitions[Index - 1];

        public IEnumerator GetEnumerator() => definitions.GetEnumerator();
    }

    public class FileDescriptor
    {
        internal FileDescriptor(string fullFileName) => FullFileName = fullFileName;

        public string FullFileName { get; }
    }
}
