/*
 * Marks a class, once and inherited by its subclasses, with the schema name and GUID string that
 * JSonEntityElement reads.
 */
using System;

namespace Ixsato.Revit.DB;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
public class JSonEntityElementAttribute(string schemaName, string schemaGuid) : Attribute
{
    public string SchemaName { get; } = schemaName;
    public string SchemaGuid { get; } = schemaGuid;
}
