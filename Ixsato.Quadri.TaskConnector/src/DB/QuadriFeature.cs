using Ixsato.Quadri.TaskConnector.Extensions;
using Novapoint.Service.TaskConnector;
using System.Collections.Generic;
using System.Linq;
using Cyvovo.Novapoint.Service.Geometry;

namespace Ixsato.Quadri.TaskConnector.DB {
    public class QuadriFeature : QuadriTree<Feature, Cyvovo.Novapoint.Service.Geometry.Geometry> {
        private List<PropertyBase> _propertyBases;
        private List<GenericProperty> _genericProperties;
        private string _name;
        private string _categoryName;
        private string _categoryId;

        public QuadriFeature(Feature parent, IEnumerable<Cyvovo.Novapoint.Service.Geometry.Geometry> children) : base(parent, children) { }

        /// <summary>
        /// Returns the Name of the Feature. If the Name is empty or null, the Guid of the Feature is returned
        /// </summary>
        public string Name {
            get {
                // Only a null name triggers a lookup; an empty or whitespace name is cached and
                // the guid is fetched on every read.
                if(_name == null)
                    _name = Parent.FeatureName();
                if (!string.IsNullOrWhiteSpace(_name))
                    return _name;
                else
                    return Parent.FeatureGuid();
            }
        }

        /// <summary>
        /// Returns the name of the featurecategory
        /// </summary>
        public string CategoryName => _categoryName ?? (_categoryName = Parent.FeatureCategoryName());

        /// <summary>
        /// Returns the id of the featurecategory
        /// </summary>
        public string CategoryId => _categoryId ?? (_categoryId = Parent.FeatureCategoryId());

        /// <summary>
        /// Returns a list of BasePropertys and  GenericProperties
        /// </summary>
        public List<PropertyBase> AllPropertiesFormated {
            get {
                // Base properties always come before generic ones, and a new list is built on each
                // access.
                return Enumerable.Empty<PropertyBase>()
                    .Concat(PropertyBases)
                    .Concat(GenericProperties)
                    .ToList();
            }
        }

        /// <summary>
        /// Returns a list of BasePropertys
        /// </summary>
        public List<PropertyBase> PropertyBases => _propertyBases ?? (_propertyBases = Parent.BaseProperties().ToList());

        /// <summary>
        /// Returns a list of GenericPropertys
        /// </summary>
        /// <returns>GenericProperties of this Feature</returns>
        public List<GenericProperty> GenericProperties => _genericProperties ?? (_genericProperties = Parent.GenericProperties().ToList());
    }
}
