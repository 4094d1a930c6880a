// Stand-in for the Inventor Apprentice server (ProgID Inventor.ApprenticeServer of the Inventor Apprentice COM type library),
// which cannot be had here: it opens the stand-in's document files (see Inventor/Documents.cs) for reading, with the
// members the Vault publisher's InventorApprenticeServices calls late bound: Open, Close, and on a document Sheets
// (Count, [index].Name), ComponentDefinition.Type and Close.
using System.Linq;

namespace InventorApprentice
{
    public class ApprenticeServer
    {
        public ApprenticeServerDocument Open(string FullFileName) => new ApprenticeServerDocumentClass(Inventor.Document.Read(FullFileName));

        public void Close()
        {
        }
    }

    /// <summary>A document the Apprentice server has open.</summary>
    public class ApprenticeServerDocumentClass : ApprenticeServerDocument
    {
        /// <summary>ObjectTypeEnum.kSheetMetalComponentDefinitionObject and kPartComponentDefinitionObject.</summary>
        private const int SheetMetalComponentDefinitionObject = 150995200, PartComponentDefinitionObject = 83886592;

        private readonly Inventor.Document document;

        internal ApprenticeServerDocumentClass(Inventor.Document document) => this.document = document;

        public string FullFileName => document.FullFileName;

        /// <summary>A drawing's sheets (counted from 1); null for other documents.</summary>
        public Inventor.Sheets Sheets => (document as Inventor.DrawingDocument)?.Sheets;

        /// <summary>A part's component definition with its object type; null for other documents.</summary>
        public ComponentDefinitionInfo ComponentDefinition => document is Inventor.PartDocument part
            ? new ComponentDefinitionInfo(part.ComponentDefinition is Inventor.SheetMetalComponentDefinition ? SheetMetalComponentDefinitionObject : PartComponentDefinitionObject)
            : null;

        public void Close()
        {
        }

        public class ComponentDefinitionInfo
        {
            internal ComponentDefinitionInfo(int type) => Type = type;

            public int Type { get; }
        }
    }
}
