/*
 * Flag and equality helpers for enum values that compare the Int64 form of each operand, plus a
 * lookup of a member's Description text.
 */
using System;

namespace ObraLix
{
	public static class EnumerationExtensions
	{
		/// <summary>
		/// Checks that every bit of value is also set in type. For example, 6 and 2 give 6 &amp; 2
		/// = 2, which is true, while 6 and 1 give 0, which is false. A zero value always passes,
		/// and a failed conversion, such as an overflowing ulong, returns false.
		/// </summary>
		public static Boolean Has<T>(this System.Enum type, T value)
		{
			try
			{
				return ((Convert.ToInt64(type) & Convert.ToInt64(value)) == Convert.ToInt64(value));
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Compares numeric values only, so members of different enum types that share a number
		/// count as equal.
		/// </summary>
		public static bool Is<T>(this System.Enum type, T value)
		{
			try
			{
				return Convert.ToInt64(type) == Convert.ToInt64(value);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// ORs the bits and converts the result to T, so 4 with 1 gives 5; any conversion error
		/// becomes an ArgumentException that names T.
		/// </summary>
		public static T Add<T>(this System.Enum type, T value)
		{
			try
			{
				return (T)Enum.ToObject(typeof(T), Convert.ToInt64(type) | Convert.ToInt64(value));
			}
			catch (Exception ex)
			{
				throw new ArgumentException(
					string.Format(
						"Could not append value from enumerated type '{0}'.",
						typeof(T).Name
						), ex);
			}
		}

		/// <summary>
		/// Clears the bits of value, so 5 with 1 gives 5 &amp; ~1 = 4.
		/// </summary>
		public static T Remove<T>(this System.Enum type, T value)
		{
			try
			{
				return (T)Enum.ToObject(typeof(T), Convert.ToInt64(type) & ~Convert.ToInt64(value));
			}
			catch (Exception ex)
			{
				throw new ArgumentException(
					string.Format(
						"Could not remove value from enumerated type '{0}'.",
						typeof(T).Name
						), ex);
			}
		}

		/// <summary>
		/// The text of the member's Description attribute, or the member's name when it has none.
		/// </summary>
		public static string GetDescription(this System.Enum value)
		{
			// A combined flags value or an undefined number has no field with that name, so the
			// method falls back to ToString.
			var field = value.GetType().GetField(value.ToString());
			var attr = field == null ? null : (System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute));
			return attr != null ? attr.Description : value.ToString();
		}

	}
}
