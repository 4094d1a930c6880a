/*
 * Value-type key over a System.Type, with equality and ordering by the type's full name.
 */
namespace Ixsato.Core.Converters
{
    public struct TypeKey : IEquatable<TypeKey>, IComparable<TypeKey>
    {
        /// <summary>
        /// Takes the runtime type of the object, so a null argument throws.
        /// </summary>
        public TypeKey(object @object)
            => Type = @object.GetType();

        public TypeKey(System.Type type)
            => Type = type;

        public System.Type Type { get; }

        public override bool Equals(object obj)
            => obj is TypeKey key
            ? Equals(key)
            : false;

        /// <summary>
        /// Types with the same name from different assemblies count as equal; a default TypeKey has
        /// a null Type and throws here.
        /// </summary>
        public bool Equals(TypeKey other)
            => Type.FullName.Equals(other.Type.FullName);

        public override int GetHashCode()
            => Type.GetHashCode();

        public int CompareTo(TypeKey other)
            => Type.FullName.CompareTo(other.Type.FullName);

        public static bool operator ==(TypeKey left, TypeKey right)
            => left.Equals(right);

        public static bool operator !=(TypeKey left, TypeKey right)
            => !left.Equals(right);

        public static implicit operator TypeKey(Type type)
            => new TypeKey(type);
    }
}
