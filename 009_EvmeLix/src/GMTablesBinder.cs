/*
 * Decides which types BinaryFormatter may create while reading table files. It first resolves the
 * assembly-qualified name and then checks the type recursively. Types from this assembly are
 * accepted. Core-library types are accepted only if they are primitives, enums, string, decimal,
 * DateTime, TimeSpan, Guid, Nullable or in System.Collections.Generic. Delegates and types from
 * any other assembly are refused.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace EvmeLix
{
    /// <summary>
    /// Ограничивает восстановление таблиц из файла типами этой сборки и простыми типами mscorlib.
    /// </summary>
    internal sealed class GMTablesBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Passing false makes an unknown or unloadable name come back as null, so it is
            // reported with the same SerializationException as a refused type.
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Недопустимый тип в файле: " + typeName);
            }
            return type;
        }

        private static bool IsAllowed(Type type)
        {
            if (type.IsArray)
            {
                // An array is judged by its element type, and a jagged array recurses down to its
                // innermost element.
                return IsAllowed(type.GetElementType());
            }
            // This check runs before the assembly test, so a delegate declared in this assembly is
            // refused too.
            if (typeof(Delegate).IsAssignableFrom(type))
            {
                return false;
            }
            Assembly asm = type.Assembly;
            if (asm != typeof(GMTablesBinder).Assembly)
            {
                if (asm != typeof(object).Assembly)
                {
                    return false;
                }
                // List<Type> passes this test through its namespace, but it is then rejected below
                // because its argument Type is not in the simple list.
                bool simple = type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                    || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid)
                    || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                    || type.Namespace == "System.Collections.Generic";
                if (!simple)
                {
                    return false;
                }
            }
            // Generic arguments are checked even for types from this assembly, so a generic type
            // passes only if each of its arguments passes.
            if (type.IsGenericType)
            {
                foreach (Type arg in type.GetGenericArguments())
                {
                    if (!IsAllowed(arg))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
