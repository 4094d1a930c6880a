/*
 * Orders types by their assembly's full name first and then by the type's full name; both
 * comparisons are culture-sensitive.
 */
namespace Ixsato.Core.Comparers
{
    internal class TypeComparer : IComparer<Type>
    {
        public int Compare(Type x, Type y)
        {
            if (x.Assembly.FullName != y.Assembly.FullName)
            {
                return x.Assembly.FullName.CompareTo(y.Assembly.FullName);
            }

            return x.FullName.CompareTo(y.FullName);
        }
    }
}
