/*
 * Copies public instance property values from one object to another by reflection. A property is
 * copied only when the destination has a writable property with the same name and exactly the same
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Kernel.Helpers.Extensions
{
    public static class ObjectExtensions
    {
        public static void CopyObjectProperties(this object dest, object source, params string[] ignoredProperties)
        {
            // Copying an object onto itself is skipped, as is a null on either side.
            if (source == null || dest == null || source == dest)
            {
                return;
            }

            var objSourceType = source.GetType();
            var objDestinationType = dest.GetType();

            List<string> ignoredPropertiesAux = ignoredProperties != null ? ignoredProperties.ToList() : new List<string>();


            IEnumerable<PropertyInfo> sourceProperties = objSourceType.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(x => !ignoredPropertiesAux.Contains(x.Name));

            // Ignored names are removed from both sides, so a listed property is neither read nor
            // written.
            IEnumerable<PropertyInfo> destinationProperties = objDestinationType.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(x => !ignoredPropertiesAux.Contains(x.Name)).Where(x => x.CanWrite);

            foreach (PropertyInfo sourceProperty in sourceProperties)
            {
                PropertyInfo destinationProperty = destinationProperties.FirstOrDefault(x => x.Name == sourceProperty.Name);

                if (destinationProperty != null && sourceProperty.PropertyType == destinationProperty.PropertyType)
                {
                    object value = sourceProperty.GetValue(source);
                    // Null source values are not copied, so the destination keeps its current
                    // value instead of being cleared.
                    if (value != null)
                        destinationProperty.SetValue(dest, value);
                }
            }
        }
    }
}
