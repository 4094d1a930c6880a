/*
 * Orders assemblies by full name with nulls first; two nulls compare equal, and names compare
 * using the current culture's string ordering.
 */
using System.Reflection;

namespace Ixsato.Core.Comparers
{
    public class AssemblyComparer : IComparer<Assembly>
    {
        public int Compare(Assembly x, Assembly y)
        {
            if (x == null
                && y == null)
            {
                return 0;
            }

            if (x == null)
            {
                return -1;
            }

            if (y == null)
            {
                return 1;
            }

            return x.FullName.CompareTo(y.FullName);
        }
    }
}
