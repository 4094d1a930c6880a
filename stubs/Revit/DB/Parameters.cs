// Stand-in for the Revit API's parameters (RevitAPI.dll, Autodesk.Revit.DB): typed parameter values with their
// definitions (name, spec), read-only state and change tracking through the owning document.
namespace Autodesk.Revit.DB
{
    public enum StorageType { None, Integer, Double, String, ElementId }

    public abstract class Definition
    {
        protected Definition(string name, ForgeTypeId dataType) { Name = name; DataType = dataType ?? new ForgeTypeId(); }
        public string Name { get; }
        internal ForgeTypeId DataType { get; }
        public ForgeTypeId GetDataType() => DataType;
        public ForgeTypeId GetGroupTypeId() => GroupTypeId ?? new ForgeTypeId();
        public ForgeTypeId GroupTypeId { get; set; }
    }

    public class InternalDefinition : Definition
    {
        public InternalDefinition(string name, ForgeTypeId dataType, BuiltInParameter builtInParameter = BuiltInParameter.INVALID) : base(name, dataType)
        {
            BuiltInParameter = builtInParameter;
        }
        public BuiltInParameter BuiltInParameter { get; }
        public ElementId Id => BuiltInParameter == BuiltInParameter.INVALID ? ElementId.InvalidElementId : new ElementId(BuiltInParameter);
    }

    public class ExternalDefinition : Definition
    {
        public ExternalDefinition(string name, ForgeTypeId dataType, Guid guid) : base(name, dataType) { GUID = guid; }
        public Guid GUID { get; }
    }

    public class Parameter
    {
        private static long _nextId = 100000;
        private object _value;

        /// <summary>A parameter of a definition, storage type and initial value (the stand-in's way to fill a model).</summary>
        public Parameter(Definition definition, StorageType storageType, object value = null, bool isReadOnly = false)
        {
            Definition = definition;
            StorageType = storageType;
            IsReadOnly = isReadOnly;
            _value = value;
            Id = definition is InternalDefinition { BuiltInParameter: not BuiltInParameter.INVALID } d ? new ElementId(d.BuiltInParameter) : new ElementId(_nextId++);
        }

        public Definition Definition { get; }
        public Element Element { get; internal set; }
        public ElementId Id { get; }
        public StorageType StorageType { get; }
        /// <summary>
        /// Revit's Parameter.IsReadOnly can only be read; this stub adds a public setter, so code
        /// can make a parameter editable or locked at will.
        /// </summary>
        public bool IsReadOnly { get; set; }
        public bool IsShared => Definition is ExternalDefinition;
        public Guid GUID => (Definition as ExternalDefinition)?.GUID ?? Guid.Empty;
        public bool HasValue => _value is not null;
        internal object Value => _value;
        public bool IsSetByUser { get; private set; }

        public double AsDouble() => _value is double d ? d : _value is int i ? i : 0;
        public int AsInteger() => _value is int i ? i : 0;
        public string AsString() => StorageType == StorageType.String ? _value as string : null;
        public ElementId AsElementId() => _value as ElementId ?? ElementId.InvalidElementId;

        public ForgeTypeId GetUnitTypeId()
        {
            var spec = Definition.GetDataType();
            if (!UnitUtils.IsMeasurableSpec(spec)) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The parameter has no unit.");
            return Element?.Document?.GetUnits().GetFormatOptions(spec).GetUnitTypeId() ?? new Units(UnitSystem.Metric).GetFormatOptions(spec).GetUnitTypeId();
        }

        /// <summary>The value as Revit shows it: measured doubles in the document's display units, yes/no, element names.</summary>
        public string AsValueString()
        {
            if (!HasValue) return null;
            var spec = Definition.GetDataType();
            switch (StorageType)
            {
                case StorageType.Double when UnitUtils.IsMeasurableSpec(spec) && UnitUtils.SpecKind(spec) is not null:
                    return UnitFormatUtils.Format(Element?.Document?.GetUnits() ?? new Units(UnitSystem.Metric), spec, AsDouble(), false, new FormatValueOptions { AppendUnitSymbol = true });
                case StorageType.Double:
                    return AsDouble().ToString(System.Globalization.CultureInfo.InvariantCulture);
                case StorageType.Integer when spec == SpecTypeId.Boolean.YesNo:
                    return AsInteger() != 0 ? "Yes" : "No";
                case StorageType.Integer:
                    return AsInteger().ToString();
                case StorageType.ElementId:
                    return Element?.Document?.GetElement(AsElementId())?.Name ?? AsElementId().ToString();
                default:
                    return AsString();
            }
        }

        public bool Set(double value) => SetValue(StorageType.Double, value);
        public bool Set(int value) => SetValue(StorageType.Integer, value);
        public bool Set(string value) => SetValue(StorageType.String, value);
        public bool Set(ElementId value) => SetValue(StorageType.ElementId, value);

        private bool SetValue(StorageType storageType, object value)
        {
            if (IsReadOnly) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The parameter is read-only.");
            if (storageType != StorageType) return false;
            Element?.Document?.ThrowIfNotModifiable();
            _value = value;
            IsSetByUser = true;
            Element?.Document?.MarkModified(Element.Id);
            return true;
        }
    }
}
