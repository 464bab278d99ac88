using System;
using System.ComponentModel;

namespace EvmeLix
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The text of the member's Description attribute, or the member's name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attr = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attr != null && attr.Description != null ? attr.Description : value.ToString();
        }
    }
}
