/*
 * Orders types first by assembly full name, then by type full name within one assembly.
 */
using System; 
using System.Collections.Generic;

namespace Ixsato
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
