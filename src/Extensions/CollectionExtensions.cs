/*
 * Merges two type arrays into a new one, keeping every entry of the first and adding entries of
 * the second whose full name is not already present; either array may be null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Helpers.Extensions
{
    public static class CollectionExtensions
    {
        public static Type[] UnionTypes(this Type[] first, Type[] second)
        {
            List<Type> listFirst = first != null ? first.ToList() : new List<Type>();

            if (second != null)
            {
                for (int i = 0; i < second.Length; i++)
                {
                    Type next = second[i];
                    // Matching is by FullName, not reference, and later additions are also
                    // checked, so a duplicate inside the second array is added only once.
                    if (!listFirst.Exists(x => x.FullName == next.FullName))
                    {
                        listFirst.Add(next);
                    }
                }
            }

            return listFirst.ToArray();
        }
    }
	
}
