using System;
using System.Collections.Generic;
using System.Linq;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.Services
{
    /// <summary>
    /// Reads Inventor documents without Inventor: opens a document through Inventor's Apprentice
    /// server (late bound) and answers its sheets and whether it is sheet metal.
    /// </summary>
    public class InventorApprenticeServices
    {
        /// <summary>The component definition type of a sheet metal part (ObjectTypeEnum of the type library).</summary>
        private const int SheetMetalComponentDefinitionObject = 150995200;

        private dynamic apprentice;
        private dynamic document;

        /// <summary>Opens the document, starting the Apprentice server on first use.</summary>
        public void OpenDocument(string fullFileName)
        {
            if (apprentice == null)
            {
                apprentice = new InventorApprentice.ApprenticeServer();
            }
            document?.Close();
            document = apprentice.Open(fullFileName);
        }

        public int GetCoutOfSheets() => document == null ? 0 : (int)document.Sheets.Count;

        /// <summary>
        /// The sheets in order, numbered from 1, named by their name or their number; names that
        /// occur more than once are marked.
        /// </summary>
        public List<DrawingSheetName> GetSheetNames(SheetNameExtensions sheetNameExtension)
        {
            var retval = new List<DrawingSheetName>();
            int count = GetCoutOfSheets();
            for (int i = 1; i <= count; i++)
            {
                string name = (string)document.Sheets[i].Name;
                retval.Add(new DrawingSheetName(sheetNameExtension == SheetNameExtensions.NumberOfSheet ? i.ToString() : name, i));
            }
            foreach (var group in retval.GroupBy(s => s.ListName, StringComparer.OrdinalIgnoreCase).Where(g => g.Count() > 1))
            {
                group.ToList().ForEach(s => s.IsExistDuplicateSheetName = true);
            }
            return retval;
        }

        /// <summary>Whether the open document is a sheet metal part.</summary>
        public bool IsSheetmetal()
        {
            try
            {
                return document != null && (int)document.ComponentDefinition.Type == SheetMetalComponentDefinitionObject;
            }
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
            {
                // Documents without a component definition (drawings, presentations) are no parts.
                return false;
            }
        }

        /// <summary>Closes the document and releases the server.</summary>
        public void CloseApprenticeServer()
        {
            document?.Close();
            document = null;
            apprentice?.Close();
            apprentice = null;
        }
    }
}
