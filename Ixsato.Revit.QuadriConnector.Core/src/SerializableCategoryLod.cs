/*
 * Category id that also carries a LOD value; equality comes from SerializableCategory, so two
 * instances with the same id but different LodValue still compare equal.
 */
using System;
using Ixsato.Revit.QuadriConnector.Core.DB;

namespace Ixsato.Revit.QuadriConnector.Core
{
    [Serializable]
    public class SerializableCategoryLod : SerializableCategory, ISerializableLodObject
    {
        #region Properties

        /// <summary>
        /// Defaults to zero; the copy constructor carries the value across.
        /// </summary>
        public double LodValue { get; set; } = 0;

        #endregion

        public SerializableCategoryLod()
            : base()
        {

        }

        /// <summary>
        /// Other must not be null, because its LodValue is read after the base copy.
        /// </summary>
        public SerializableCategoryLod(SerializableCategoryLod other)
            : base(other)
        {
            LodValue = other.LodValue;
        }
    }
}
