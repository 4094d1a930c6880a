/*
 * Reads data out of a Feature through extension methods. GetGeometries flattens nested
 * multi-geometries into one list of leaf geometries. The single-value readers all go through
 * FeaturePropertyValue, which finds an attribute by exact key and passes its value through
 * NameHelper.GetValidName with "_". Property lists come from two passes over the attributes:
 * BaseProperties takes each attribute whose trimmed key starts with "OBJ_", GenericProperties
 * takes adjacent key/value attribute pairs, and GetAllPropertiesFormated puts the base list before
 * the generic one.
 */
using Ixsato.Quadri.TaskConnector.Helpers;
using System.Collections.Generic;
using System.Linq;


namespace Ixsato.Quadri.TaskConnector.Extensions
{
    using DB;
    using Novapoint.Service.TaskConnector;
    using Cyvovo.Novapoint.Service.Geometry;

    public static class FeatureExtension
    {
        /// <summary>
        /// Every OBJ_* key below also starts with this prefix, so those attributes appear among the
        /// base properties as well as being readable one by one.
        /// </summary>
        private const string _propertybasePrefix = "OBJ_";
        private const string _propertyTypeIdKey = "OBJ_TYPE_ID";
        private const string _propertyTypeNameKey = "OBJ_TYPE_NAME";
        private const string _propertyNameKey = "OBJ_NAME";
        private const string _propertyPhaseKey = "OBJ_PHASE";
        private const string _propertyGuidKey = "OBJ_GUID";

        private const string _genericPropertyDefinitionKey = "1900005";
        private const string _genericPropertyDefinitionValue = "genericPropertyList";
        /// <summary>
        /// A generic property is stored as two consecutive attributes: one under this composite key
        /// holding the property key, followed directly by one under the value key below, which
        /// differs only in its last segment.
        /// </summary>
        private const string _genericPropertyKeyKey = _genericPropertyDefinitionKey + "|1900006" + "|1900003";
        private const string _genericPropertyValueKey = _genericPropertyDefinitionKey + "|1900006" + "|1900004";


        /// <summary>
        /// Null members of a multi-geometry are skipped at every nesting level, but a non-multi
        /// feature geometry is wrapped even when it is null, so the result can hold a single null.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<Cyvovo.Novapoint.Service.Geometry.Geometry> GetGeometries(this Feature feature)
        {
            System.Collections.Generic.List<Cyvovo.Novapoint.Service.Geometry.Geometry> GetGeometries(NDAPI_MultiGeometry multiGeometry)
            {
                var list = new System.Collections.Generic.List<Cyvovo.Novapoint.Service.Geometry.Geometry>();
                foreach (var geom in multiGeometry.Geometries.Where(g => g != null))
                {
                    // Nested multi-geometries are expanded in place, so leaves keep their
                    // depth-first order.
                    if (geom is NDAPI_MultiGeometry multiG)
                    {
                        list.AddRange(GetGeometries(multiG));
                    }
                    else list.Add(geom);
                }
                return list;
            }
            if (feature is null)
            {
                throw new System.ArgumentNullException(nameof(feature));
            }
            // A feature geometry that is not a multi-geometry is returned as its only geometry.
            if (feature.Geometry is NDAPI_MultiGeometry multiGeometry)
            {
                return GetGeometries(multiGeometry);
            }
            return new System.Collections.Generic.List<Cyvovo.Novapoint.Service.Geometry.Geometry> { feature.Geometry };
        }

        public static string FeatureName(this Feature feature)
        {
            return FeaturePropertyValue(feature, _propertyNameKey);
        }

        public static string FeatureCategoryName(this Feature feature)
        {
            return FeaturePropertyValue(feature, _propertyTypeNameKey);
        }

        public static string FeatureCategoryId(this Feature feature)
        {
            return FeaturePropertyValue(feature, _propertyTypeIdKey);
        }

        public static string FeaturePhase(this Feature feature)
        {
            return FeaturePropertyValue(feature, _propertyPhaseKey);
        }

        public static string FeatureGuid(this Feature feature)
        {
            return FeaturePropertyValue(feature, _propertyGuidKey);
        }

        public static string FeaturePropertyValue(this Feature feature, string propertyName)
        {
            try
            {
                // First throws when no key matches; the empty catch turns that, and any failure in
                // GetValidName, into an empty string, so a missing attribute looks the same as a
                // failed one. With duplicate keys the first wins, and the match is exact, without
                // the trimming BaseProperties applies.
                var kvp = feature.Attributes.First(p => p.Key == propertyName);
                var validName = NameHelper.GetValidName(kvp.Value, "_");
                return validName;
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// Both parts are lazy iterators, so Attributes is read when the result is enumerated, not
        /// when this is called.
        /// </summary>
        public static IEnumerable<PropertyBase> GetAllPropertiesFormated(this Feature feature)
        {
            return Enumerable.Empty<PropertyBase>().Concat(feature.BaseProperties()).Concat(feature.GenericProperties());
        }

        public static IEnumerable<DB.PropertyBase> BaseProperties(this Feature feature)
        {
            foreach (var att in feature.Attributes)
            {
                if (att.Key.Trim().StartsWith(_propertybasePrefix))
                {
                    yield return new PropertyBase(att.Key.Trim(), att.Value.Trim());
                }
            }
        }

        public static IEnumerable<DB.GenericProperty> GenericProperties(this Feature feature)
        {
            for (int i = 0; i < feature.Attributes.Count; i++)
            {
                // The last attribute has no successor to pair with. Example: keys [key, value,
                // key, other] yield one property from indexes 0 and 1; index 2 is skipped because
                // index 3 is not the value key.
                if (i + 1 >= feature.Attributes.Count) break;
                if (feature.Attributes[i].Key.Trim() == _genericPropertyKeyKey)
                {
                    if (feature.Attributes[i + 1].Key.Trim() == _genericPropertyValueKey)
                    {
                        yield return new GenericProperty(feature.Attributes[i].Value, feature.Attributes[i + 1].Value);
                    }
                }
            }
        }
    }
}
