/*
 * Compares Revit categories by their element id rather than by object reference, for use in sets,
 * dictionaries and LINQ operations. Callers reach it through one shared instance, created on first
 * access. The interface members delegate to the public static equality check, which can also be
 * called directly.
 */
using Ixsato.Revit.Extensions;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.Comparers
{
    public class CategoryComparer : IEqualityComparer<Category>
    {
        /// <summary>
        /// Stays null until Instance is first read, then is reused for every later read.
        /// </summary>
        private static CategoryComparer _instance;

        public static CategoryComparer Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CategoryComparer();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to obtain a comparer.
        /// </summary>
        private CategoryComparer()
        {
        }

        bool IEqualityComparer<Category>.Equals(Category x, Category y)
        {
            return EqualsCategory(x, y);
        }

        int IEqualityComparer<Category>.GetHashCode([DisallowNull] Category obj)
        {
            if (obj is null)
            {
                // A null category hashes to -1 instead of throwing.
                return -1;
            }

            return obj.Id.GetHashCode();
        }

        /// <summary>
        /// Two nulls count as equal and one null as unequal. Otherwise, two distinct Category
        /// objects match when Value() of their Ids match.
        /// </summary>
        public static bool EqualsCategory(Category x, Category y)
        {
            if (x is null && y is null)
            {
                return true;
            }
            else if
                (x is null || y is null)
            {
                return false;
            }
            else if (x.Id.Value() == y.Id.Value())
            {
                return true;
            }

            return false;
        }
    }
}
