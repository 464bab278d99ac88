using System;
using System.Collections;
using System.Collections.Generic;

namespace CTS04Config
{
    /// <summary>
    /// Enumeracje na listach wyboru: wartość i jej opis (atrybut Description)
    /// </summary>
    public static class EnumHelpers
    {
        public static string GetDescription(Enum value)
        {
            return ObraLix.EnumerationExtensions.GetDescription(value);
        }

        /// <summary>
        /// Pary (wartość, opis) wszystkich wartości typu, w kolejności deklaracji
        /// </summary>
        public static IList ToList(Type type)
        {
            var list = new ArrayList();
            foreach (Enum value in Enum.GetValues(type))
                list.Add(new KeyValuePair<Enum, string>(value, GetDescription(value)));
            return list;
        }
    }
}
