/*
 * Reads a static property by name from a given type through reflection, returning null if either
 * argument is null or nothing matches.
 */
using System;
using System.Reflection;

namespace SmartGas.WinForms.Helpers
{
    public class ResourceHelper
    {
        public static string GetResourceLookup(Type resourceType, string resourceName)
        {
            if ((resourceName != null) && (resourceType != null))
            {
                // Only static properties are searched, whether public or not.
                PropertyInfo property = resourceType.GetProperty(resourceName, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (property != null)
                {
                    return (string)property.GetValue(null, null);
                }
            }
            return null;
        }
    }
}
