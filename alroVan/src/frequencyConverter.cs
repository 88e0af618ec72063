/*
 * Provides TypeConverter classes for editors that read standard values from a converter. Two of
 * them offer a fixed list of integers as a drop-down and turn typed strings back into int. The
 * third shows a List<string> as one line of bracketed entries. None of them keeps state, so each
 * call stands alone.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;

namespace alroVan
{
	public class frequencyConverter : System.ComponentModel.TypeConverter
	{
		public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Returning true makes the standard list exclusive, so only the listed numbers count as
		/// valid choices.
		/// </summary>
		public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			List<int> list = new List<int>();
			{
                // Steps of 50 from 50 through 2000 inclusive give 40 entries: 50, 100, …, 2000.
                for (int i = 50; i <= 2000; i += 50)
					list.Add(i);
			}
			return new TypeConverter.StandardValuesCollection(list);
		}

		public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return true;
		}

		public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
		{
			if (value is string s)
			{
				// The culture argument is not passed on. A non-numeric string such as "fast" makes
				// Convert.ToInt32 throw a FormatException.
				return Convert.ToInt32(value);
			}
			return base.ConvertFrom(context, culture, value);
		}
	}

	public class stableCountConverter : System.ComponentModel.TypeConverter
	{
		public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			List<int> list = new List<int>();
			{
                // Gives the ten values 0 through 9.
                for (int i = 0; i <= 9; i += 1)
					list.Add(i);
			}
			return new TypeConverter.StandardValuesCollection(list);
		}

		public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return true;
		}

		public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
		{
			if (value is string s)
			{
				return Convert.ToInt32(value);
			}
            return base.ConvertFrom(context, culture, value);
		}
	}

	public class CsvConverter : TypeConverter
	{
		public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
		{
			// If value is not a List<string>, list is null and the base converter shows it.
			List<string> list = value as List<string>;

			if (destinationType == typeof(string) && list != null)
			{
				// Each entry is wrapped in brackets and followed by a space. For example,
				// ["a","b"] gives "[a] [b] " with a trailing space, and an empty list gives "".
				String result = "";
				foreach (string p in list)
				{
					result += "[" + p + "] ";
				}

				return result;
			}
            return base.ConvertTo(context, culture, value, destinationType);

		}
	}
}
