// Stand-in for Inventor's documents (namespace Inventor of the Inventor interop), which cannot be had here: only the
// members Ixsato.InventorPublisher calls. A document is a text file of "Key=Value" lines, its kind given by its
// extension: a part (.ipt: "SheetMetal=Yes", "FlatPattern=Yes"), an assembly (.iam: "Component=<file>|<quantity>" for
// each BOM row, "Virtual=<name>|<quantity>"), a drawing (.idw, .dwg: "Sheet=<name>"); any document may hold iProperties
// as "Property=<property set name or id>|<name>|<value>".
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Inventor
{
    public class Documents : IEnumerable
    {
        private readonly List<Document> open = new List<Document>();

        /// <summary>
        /// Options and OpenVisible are ignored, and each call reads the file into a new Document
        /// even if it is already open; Inventor gives back the open document.
        /// </summary>
        public Document OpenWithOptions(string FullDocumentName, NameValueMap Options, bool OpenVisible)
        {
            var document = Document.Read(FullDocumentName);
            document.Owner = this;
            open.Add(document);
            return document;
        }

        public int Count => open.Count;

        internal void Remove(Document document) => open.Remove(document);

        public IEnumerator GetEnumerator() => open.GetEnumerator();
    }

    public class Document
    {
        internal Documents Owner;

        internal Document(string fullFileName, ILookup<string, string> values)
        {
            FullFileName = fullFileName;
            Values = values;
            PropertySets = new PropertySets(values["Property"]);
        }

        internal static Document Read(string fullFileName)
        {
            if (!File.Exists(fullFileName)) throw new FileNotFoundException("The document does not exist.", fullFileName);
            var values = File.ReadAllLines(fullFileName).Where(l => l.Contains("="))
                             .ToLookup(l => l.Substring(0, l.IndexOf('=')).Trim(), l => l.Substring(l.IndexOf('=') + 1).Trim());
            switch (Path.GetExtension(fullFileName).ToLowerInvariant())
            {
                case ".ipt": return new PartDocument(fullFileName, values);
                case ".iam": return new AssemblyDocument(fullFileName, values);
                case ".idw":
                case ".dwg": return new DrawingDocument(fullFileName, values);
                default: return new Document(fullFileName, values);
            }
        }

        internal ILookup<string, string> Values { get; }

        public string FullFileName { get; }

        public string DisplayName => Path.GetFileName(FullFileName);

        public PropertySets PropertySets { get; }

        /// <summary>True once Update2 has run on the document.</summary>
        public bool Updated { get; private set; }

        /// <summary>
        /// This only sets Updated and always returns true. Nothing is recomputed, whereas
        /// Inventor's Update2 rebuilds the document.
        /// </summary>
        public bool Update2(bool AcceptErrorsAndContinue)
        {
            Updated = true;
            return true;
        }

        /// <summary>
        /// SkipSave is ignored and nothing is saved, whereas Inventor saves the changes when
        /// SkipSave is false.
        /// </summary>
        public void Close(bool SkipSave) => Owner?.Remove(this);
    }

    public class PartDocument : Document
    {
        internal PartDocument(string fullFileName, ILookup<string, string> values) : base(fullFileName, values)
        {
            ComponentDefinition = values["SheetMetal"].Contains("Yes")
                ? new SheetMetalComponentDefinition(this, values["FlatPattern"].Contains("Yes"))
                : new PartComponentDefinition(this);
        }

        public PartComponentDefinition ComponentDefinition { get; }
    }

    public class AssemblyDocument : Document
    {
        internal AssemblyDocument(string fullFileName, ILookup<string, string> values) : base(fullFileName, values)
        {
            ComponentDefinition = new AssemblyComponentDefinition(this);
        }

        public AssemblyComponentDefinition ComponentDefinition { get; }
    }

    public class DrawingDocument : Document
    {
        internal DrawingDocument(string fullFileName, ILookup<string, string> values) : base(fullFileName, values)
        {
            var names = values["Sheet"].DefaultIfEmpty("Sheet:1").ToList();
            Sheets = new Sheets(this, names.Select(n => new Sheet(this, n)).ToList());
            ActiveSheet = Sheets[1];
        }

        public Sheets Sheets { get; }

        public Sheet ActiveSheet { get; internal set; }
    }

    public class Sheets : IEnumerable
    {
        private readonly List<Sheet> sheets;

        internal Sheets(DrawingDocument drawing, List<Sheet> sheets) => this.sheets = sheets;

        public int Count => sheets.Count;

        /// <summary>Sheets count from 1.</summary>
        public Sheet this[int Index] => sheets[Index - 1];

        public IEnumerator GetEnumerator() => sheets.GetEnumerator();
    }

    public class Sheet
    {
        private readonly DrawingDocument drawing;

        internal Sheet(DrawingDocument drawing, string name)
        {
            this.drawing = drawing;
            Name = name;
        }

        public string Name { get; }

        public bool Updated { get; private set; }

        public void Activate() => drawing.ActiveSheet = this;

        public void Update() => Updated = true;
    }

    public class PropertySets : IEnumerable
    {
        private readonly List<PropertySet> sets;

        internal PropertySets(IEnumerable<string> properties)
        {
            sets = properties.Select(p => p.Split('|')).Where(p => p.Length == 3)
                             .GroupBy(p => p[0], p => new Property(p[1], p[2]))
                             .Select(g => new PropertySet(g.Key, g.ToList())).ToList();
        }

        /// <summary>
        /// Only a name passed as a string matches, and only the sets listed in the file exist.
        /// Inventor also accepts an index and gives every document its standard sets.
        /// </summary>
        public PropertySet this[object Index] =>
            sets.FirstOrDefault(s => s.Name == Index as string) ?? throw new ArgumentException("No property set " + Index);

        public IEnumerator GetEnumerator() => sets.GetEnumerator();
    }

    public class PropertySet : IEnumerable
    {
        private readonly List<Property> properties;

        internal PropertySet(string name, List<Property> properties)
        {
            Name = name;
            this.properties = properties;
        }

        public string Name { get; }

        public Property this[object Index] =>
            properties.FirstOrDefault(p => p.Name == Index as string) ?? throw new ArgumentException("No property " + Index);

        public IEnumerator GetEnumerator() => properties.GetEnumerator();
    }

    public class Property
    {
        internal Property(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; set; }
    }
}
