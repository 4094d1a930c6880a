/*
 * Holds a task connector Feature; the implicit conversion lets a Feature be passed where a
 * FeatureWrapper is expected, building a new wrapper each time.
 */
using Novapoint.Service.TaskConnector;

namespace Ixsato.Quadri.TaskConnector.Wrapper
{
    public class FeatureWrapper
    {
        #region Constructors

        public FeatureWrapper(Feature feature)
        { Feature = feature; }

        #endregion

        #region Properties

        public Feature Feature { get; }
        #endregion

        #region Explicit operators

        public static implicit operator FeatureWrapper(Feature feature)
        { return new FeatureWrapper(feature); }

        #endregion
    }
}
