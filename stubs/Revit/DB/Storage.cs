// Stand-in for the Revit API's extensible storage (RevitAPI.dll, Autodesk.Revit.DB.ExtensibleStorage): schemas with
// simple fields, entities holding field values, kept on the elements of the stand-in's documents.
namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class Field
    {
        internal Field(Schema schema, string name, Type valueType) { Schema = schema; FieldName = name; ValueType = valueType; }
        public Schema Schema { get; }
        public string FieldName { get; }
        public Type ValueType { get; }
    }

    public class Schema
    {
        private static readonly Dictionary<Guid, Schema> _schemas = new();
        private readonly List<Field> _fields = new();

        internal Schema(Guid guid, string name, IEnumerable<(string Name, Type Type)> fields)
        {
            GUID = guid; SchemaName = name;
            foreach (var f in fields) _fields.Add(new Field(this, f.Name, f.Type));
        }

        public Guid GUID { get; }
        public string SchemaName { get; }
        public Field GetField(string fieldName) => _fields.FirstOrDefault(f => f.FieldName == fieldName);

        public static Schema Lookup(Guid guid) { lock (_schemas) return _schemas.TryGetValue(guid, out var s) ? s : null; }

        internal static Schema Register(Schema schema)
        {
            lock (_schemas)
            {
                if (_schemas.ContainsKey(schema.GUID))
                    throw new Autodesk.Revit.Exceptions.ArgumentException("A schema with this GUID already exists.");
                _schemas.Add(schema.GUID, schema);
                return schema;
            }
        }
    }

    public class FieldBuilder
    {
        internal FieldBuilder() { }
    }

    public enum AccessLevel { Public, Vendor, Application }

    public class SchemaBuilder
    {
        private readonly Guid _guid;
        private readonly List<(string, Type)> _fields = new();
        private string _name;

        public SchemaBuilder(Guid guid) { _guid = guid; }

        public FieldBuilder AddSimpleField(string fieldName, Type fieldType)
        {
            if (_fields.Any(f => f.Item1 == fieldName)) throw new Autodesk.Revit.Exceptions.ArgumentException("The field already exists.");
            _fields.Add((fieldName, fieldType));
            return new FieldBuilder();
        }

        public SchemaBuilder SetSchemaName(string schemaName) { _name = schemaName; return this; }

        public Schema Finish()
        {
            if (string.IsNullOrEmpty(_name)) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The schema has no name.");
            return Schema.Register(new Schema(_guid, _name, _fields));
        }
    }

    public class Entity
    {
        private readonly Dictionary<string, object> _values = new();

        public Entity() { }
        public Entity(Schema schema) { Schema = schema; }
        public Entity(Guid schemaGuid) : this(Schema.Lookup(schemaGuid)) { }

        public Schema Schema { get; }
        public bool IsValid() => Schema is not null;

        public T Get<T>(Field field) => _values.TryGetValue(Check(field, typeof(T)).FieldName, out var v) ? (T)v : default;
        public T Get<T>(string fieldName) => Get<T>(Schema.GetField(fieldName));
        public void Set<T>(Field field, T value) => _values[Check(field, typeof(T)).FieldName] = value;
        public void Set<T>(string fieldName, T value) => Set(Schema.GetField(fieldName), value);

        private Field Check(Field field, Type type)
        {
            if (!IsValid()) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The entity is not valid.");
            if (field is null || field.Schema != Schema) throw new Autodesk.Revit.Exceptions.ArgumentException("The field does not belong to the entity's schema.");
            if (field.ValueType != type) throw new Autodesk.Revit.Exceptions.ArgumentException("The value type does not match the field.");
            return field;
        }
    }

    public class ExtensibleStorageFilter : ElementQuickFilter
    {
        public ExtensibleStorageFilter(Guid schemaGuid) : base(false) { SchemaGuid = schemaGuid; }
        public Guid SchemaGuid { get; }
        protected override bool Passes(Element e) => e.HasEntity(SchemaGuid);
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType { NonStructural, Beam, Brace, Column, Footing, UnknownFraming }
    public enum StructuralInstanceUsage { Undefined, Wall, Column, Girder, Joist, Purlin, Brace, HorizontalBracing, KickerBracing, Other, TrussChord, TrussWeb, Automatic }
    public enum StructuralMaterialType { Undefined, Steel, Concrete, Wood, Other, PrecastConcrete, Generic, Aluminum }
    public enum StructuralWallUsage { NonBearing, Bearing, Shear, Combined }
}

namespace Autodesk.Revit.DB.Architecture
{
    public class RoomFilter : CategoryOwnedFilter { public RoomFilter() : base(BuiltInCategory.OST_Rooms) { } }
    public class RoomTagFilter : CategoryOwnedFilter { public RoomTagFilter() : base(BuiltInCategory.OST_RoomTags) { } }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public class SpaceFilter : CategoryOwnedFilter { public SpaceFilter() : base(BuiltInCategory.OST_MEPSpaces) { } }
    public class SpaceTagFilter : CategoryOwnedFilter { public SpaceTagFilter() : base(BuiltInCategory.OST_MEPSpaceTags) { } }
}

namespace Autodesk.Revit.Exceptions
{
    public class ApplicationException : System.ApplicationException { public ApplicationException(string message) : base(message) { } }
    public class ArgumentException : System.ArgumentException { public ArgumentException(string message) : base(message) { } }
    public class InvalidOperationException : System.InvalidOperationException { public InvalidOperationException(string message) : base(message) { } }
    public class ModificationOutsideTransactionException : InvalidOperationException { public ModificationOutsideTransactionException(string message) : base(message) { } }
    public class OperationCanceledException : System.OperationCanceledException { public OperationCanceledException(string message) : base(message) { } }
}
