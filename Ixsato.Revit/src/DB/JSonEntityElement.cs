/*
 * Stores a subclass's own state as JSON on a Revit element through Extensible Storage, in a schema
 * with one string field, "JsonData". The schema's name and GUID come from the
 * JSonEntityElementAttribute on the concrete type, and the schema is found or built lazily under a
 * static lock. Load and Refresh fill this instance from the stored JSON, Save replaces the stored
 * entity with this instance serialized, and Clear deletes the entity; each runs between
 * overridable Before/After hooks. A counter guarded by an instance lock makes Load, Save and Clear
 * return false while a load is in progress.
 */
using Ixsato.Revit.Exceptions;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace Ixsato.Revit.DB;

public abstract class JSonEntityElement<TElement>
    where TElement : Element
{
    #region static

    /// <summary>
    /// Static fields of a generic class exist once per type argument, so there is one such lock per
    /// TElement; it serializes schema lookup and creation in _getSchema.
    /// </summary>
    protected static readonly object _staticLock = new();

    /// <summary>
    /// Returns false with a null entity when no schema with this GUID is registered yet, before
    /// asking the element at all.
    /// </summary>
    public static bool TryGetEntity(Element element, Guid schemaGuid, out Entity? entity)
    {
        entity = null;
        var schema = Schema.Lookup(schemaGuid);
        if (schema is null) { return false; }
        return TryGetEntity(element, schema, out entity);
    }

    public static bool TryGetEntity(Element element, Schema schema, out Entity? entity)
    {
        // Only a valid entity counts; an invalid one returned by GetEntity is turned into null
        // with a false result.
        if ((entity = element.GetEntity(schema)) is not null && entity.IsValid())
        {
            return true;
        }
        entity = null;
        return false;
    }

    public static string GetSchemaName<T>() where T : JSonEntityElement<TElement>
    {
        return GetSchemaName(typeof(T));
    }

    public static string GetSchemaName(Type type)
    {
        var attribute = GetJSonEntityElementAttribute(type);
        // A missing or empty name throws rather than building a schema without a name.
        if (string.IsNullOrEmpty(attribute.SchemaName))
        {
            throw new InvalidSchemaNameException();
        }
        return attribute.SchemaName;
    }

    public static Guid GetSchemaGuid<T>() where T : JSonEntityElement<TElement>
    {
        return GetSchemaGuid(typeof(T));
    }

    public static Guid GetSchemaGuid(Type type)
    {
        Guid guid;
        // A GUID string that Guid.TryParse rejects raises InvalidSchemaGuidException.
        if (!Guid.TryParse(GetJSonEntityElementAttribute(type).SchemaGuid, out guid))
        {
            throw new InvalidSchemaGuidException();
        }
        return guid;
    }

    private static JSonEntityElementAttribute GetJSonEntityElementAttribute(Type type)
    {
        // Inherited lookup finds the attribute on a base class, and since the attribute forbids
        // multiples, FirstOrDefault gets the only one.
        var attribute = type.GetCustomAttributes(typeof(JSonEntityElementAttribute), true)
            .Cast<JSonEntityElementAttribute>()
            .FirstOrDefault();
        if (attribute is null)
        {
            throw new JSonEntityElementAttributeNotFoundException(type);
        }
        return attribute;
    }

    #endregion static

    /// <summary>
    /// With loadEntity true, Load runs inside this base constructor, before the derived constructor
    /// body, so assignments in that body happen after deserialization; passing false lets the
    /// subclass call Load itself later.
    /// </summary>
    protected JSonEntityElement(TElement element, bool loadEntity = true)
    {
        Element = element ?? throw new ArgumentNullException(nameof(element));

        Document = Element.Document;
        Id = Element.Id;

        if (loadEntity)
        {
            Load();
        }
    }

    #region element

    [JsonIgnore]
    public TElement Element { get; }

    #endregion element

    #region entity

    /// <summary>
    /// Guards _loading only; it does not lock the serialization work itself.
    /// </summary>
    private readonly object _syncLock = new();

    protected object SyncLock => _syncLock;

    #endregion entity

    #region Util

    [JsonIgnore]
    public Document Document { get; }

    [JsonIgnore]
    public ElementId Id { get; }

    [JsonIgnore]
    public bool IsValidObject => Element.IsValidObject;

    /// <summary>
    /// Cached per instance after the first access, which may create and register the schema.
    /// </summary>
    private Schema? _schema;
    [JsonIgnore]
    protected Schema Schema => _schema ??= _getSchema();

    private Field? _jSonEntityField;
    /// <summary>
    /// The name must match the field added in _getSchema, or GetField finds nothing.
    /// </summary>
    [JsonIgnore]
    private Field JSonEntityField => _jSonEntityField ??= Schema.GetField("JsonData");

    #endregion Util

    #region Interface

    protected virtual bool Load()
    {
        BeforeLoad();
        var result = _internalLoad();
        AfterLoad();
        return result;
    }

    protected virtual void BeforeLoad() { }

    protected virtual void AfterLoad() { }

    protected virtual bool Refresh()
    {
        BeforeRefresh();
        var result = _internalLoad();
        AfterRefresh();
        return result;
    }

    protected virtual void BeforeRefresh() { }

    protected virtual void AfterRefresh() { }

    /// <summary>
    /// The hooks run even when _internalSave refuses to save and returns false.
    /// </summary>
    protected virtual bool Save()
    {
        BeforeSave();
        var result = _internalSave();
        AfterSave();
        return result;
    }

    protected virtual void BeforeSave() { }

    protected virtual void AfterSave() { }

    protected virtual bool Clear()
    {
        BeforeClear();
        var result = _internalClear();
        AfterClear();
        return result;
    }

    protected virtual void BeforeClear() { }

    protected virtual void AfterClear() { }

    /// <summary>
    /// True only when the element holds a valid entity for this schema; the check may register the
    /// schema as a side effect.
    /// </summary>
    protected bool ElementContainsData()
    {
        return _tryGetEntity(out _);
    }

    #endregion Interface

    #region Implementation

    /// <summary>
    /// Above zero while _deserialize runs, so a Load, Save or Clear started during deserialization,
    /// such as from a property setter that PopulateObject calls, is refused.
    /// </summary>
    private int _loading;

    private bool _internalLoad()
    {
        lock (_syncLock)
        {
            if (_loading > 0)
            {
                return false;
            }
            // Incremented under the lock and decremented in the finally block, so an exception
            // cannot leave the counter stuck above zero.
            ++_loading;
        }
        try
        {
            _deserialize();
        }
        finally
        {
            lock (_syncLock)
            {
                --_loading;
            }
        }
        // Returns true even when no data was stored or deserialization failed, because
        // _deserialize swallows every exception.
        return true;
    }

    private bool _internalSave()
    {
        lock (_syncLock)
        {
            if (_loading > 0)
            {
                return false;
            }
        }
        _serialize();
        return true;
    }

    private bool _internalClear()
    {
        lock (_syncLock)
        {
            if (_loading > 0)
            {
                return false;
            }
        }
        // Removes the whole entity of this schema from the element, not just the JSON field.
        Element.DeleteEntity(Schema);
        return true;
    }

    /// <summary>
    /// If a schema with this GUID is already registered, it is returned as it is, and the
    /// attribute's name is not compared with it.
    /// </summary>
    private Schema _getSchema()
    {
        var guid = GetSchemaGuid(GetType());
        var schemaName = GetSchemaName(GetType());
        lock (_staticLock)
        {
            var schema = Schema.Lookup(guid);
            if (schema is not null)
            {
                return schema;
            }
            var schemaBuilder = new SchemaBuilder(guid);
            schemaBuilder.AddSimpleField("JsonData", typeof(string));
            schemaBuilder.SetSchemaName(schemaName);
            // Finish registers the schema, so later Lookup calls with the same GUID return it
            // instead of building it again.
            schema = schemaBuilder.Finish();
            return schema;
        }
    }

    private Entity _createEmptyEntity()
    {
        return new Entity(Schema);
    }

    /// <summary>
    /// Throws InvalidOperationException when the element has no valid entity for this schema.
    /// </summary>
    private Entity _getEntity()
    {
        if (_tryGetEntity(out var entity))
        {
            return entity!;
        }
        throw new InvalidOperationException();
    }

    private bool _tryGetEntity(out Entity? entity)
    {
        // Calls _getSchema directly instead of the cached Schema property, so every call reads the
        // attribute again and looks the schema up.
        return TryGetEntity(Element, _getSchema(), out entity);
    }

    private void _serialize()
    {
        // Serializes this object; members marked JsonIgnore, such as Element, Document and Id, are
        // left out.
        var json = JsonConvert.SerializeObject(this);
        // A fresh entity replaces any stored one as a whole rather than being merged with it.
        var entity = _createEmptyEntity();
        entity.Set(JSonEntityField, json);
        Element.SetEntity(entity);
    }

    private void _deserialize()
    {
        // Any failure, including malformed JSON, is swallowed, which leaves the object as it was
        // or only partly populated.
        try
        {
            if (_tryGetEntity(out var entity))
            {
                // PopulateObject sets only the members present in the JSON: stored {"A":1} sets A
                // and leaves every other member with its current value.
                JsonConvert.PopulateObject(_getEntity().Get<string>("JsonData"), this);
            }
        }
        catch { }
    }

    #endregion Implementation
}
