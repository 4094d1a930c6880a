/*
 * Copies the schema GUID from an ExtensibleStorageFilter into a settable property and builds a
 * fresh filter for the current SchemaGuid whenever ToElementFilter is called.
 */
using System;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Ixsato.Revit.DB
{
    public class ExtensibleStorageFilterInformation : ElementFilterInformation<ExtensibleStorageFilter>
    {
        public Guid SchemaGuid { get; set; }

        public ExtensibleStorageFilterInformation(ExtensibleStorageFilter elementFilter) : base(elementFilter)
        {
            SchemaGuid = elementFilter.SchemaGuid;
        }

        public override ExtensibleStorageFilter ToElementFilter()
        {
            return new ExtensibleStorageFilter(SchemaGuid);
        }
    }
}
