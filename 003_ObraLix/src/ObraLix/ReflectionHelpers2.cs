/*
 * Reflection helpers: one lists the types of an assembly that load, and the other copies public
 * property values between two objects of one type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ObraLix
{
    public static class ReflectionHelpers2
    {
        public static IEnumerable<Type> GetLoadableTypes(this Assembly assembly)
        {
            if (assembly == null) throw new ArgumentNullException("assembly");
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // The exception's Types array holds null for each type that failed to load; the
                // remaining types are returned.
                return ex.Types.Where(t => t != null);
            }
        }

        /// <summary>
        /// Uses the compile-time type T, so properties found only on a derived runtime type are not
        /// copied. Values are assigned as they are, so reference-typed properties end up sharing
        /// the same objects.
        /// </summary>
        public static void CopyPropertiesValues<T>(T orgObj, T objToSet)
        {
            var props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var p in props)
            {
                if (p.CanWrite && p.CanRead)
                {
                    // get method
                    MethodInfo getMethod = p.GetGetMethod(false);
                    // set method
                    MethodInfo setMethod = p.GetSetMethod(false);

                    // sprawdzamy czy metody nie są null
                    if (getMethod != null && setMethod != null)
                    {
                        // get object values from parameters
                        var v = p.GetValue(orgObj, null);
                        // set loaded values
                        p.SetValue(objToSet, v, null);
                    }
                }
            }
        }
    }
}
