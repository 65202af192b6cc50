// Stand-in for the host's MVVM converters: shows an enum value as its description text and
// turns the text back into the value.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Sage.CRE300.MvvmInfrastructure.Converters
{
	public class DescriptionToEnumConverter<TEnum> : IValueConverter where TEnum : struct
	{
		static string Describe(object value)
		{
			var field = typeof(TEnum).GetField(value.ToString());
			var attribute = field?.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
			return attribute?.Description ?? value.ToString();
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value == null ? null : Describe(value);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string text = value as string;
			return Enum.GetValues(typeof(TEnum)).Cast<object>().FirstOrDefault(v => Describe(v) == text) ?? default(TEnum);
		}
	}
}
