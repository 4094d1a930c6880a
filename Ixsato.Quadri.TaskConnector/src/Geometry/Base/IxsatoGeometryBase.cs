namespace Ixsato.Quadri.TaskConnector.Geometry.Base
{
    /// <summary>
    /// Root of the geometry types. Its internal constructor keeps subclasses inside this assembly,
    /// and it reports Invalid unless a subclass overrides the type.
    /// </summary>
    public abstract class IxsatoGeometryBase
    {
        #region Constructors

        internal IxsatoGeometryBase() { }
        #endregion

        #region Properties

        /// <summary>
        /// Return the type of geometry that this class represent.
        /// </summary>
        public virtual GeometryType GeometryType => GeometryType.Invalid;
        #endregion
    }
}
