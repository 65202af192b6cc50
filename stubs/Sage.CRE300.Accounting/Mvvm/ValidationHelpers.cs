// Stand-in for the host's MVVM validation helpers (the part free of WPF types).
using System;
using System.Globalization;

namespace Sage.CRE300.MvvmInfrastructure.Extensions
{
	public static class ValidationHelpers
	{
		/// <summary>
		/// Reads a number typed by the user. Item1 is the error message (empty when the text is valid),
		/// Item2 the value; an empty text is 0.
		/// </summary>
		public static Tuple<string, double> ValidateDouble(string text, double min, double max, int decimals)
		{
			if (string.IsNullOrWhiteSpace(text))
				text = "0";
			if (!double.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out double value))
				return Tuple.Create("Enter a number.", 0.0);
			if (value < min || value > max)
				return Tuple.Create(string.Format(CultureInfo.CurrentCulture, "Enter a number from {0} to {1}.", min, max), value);
			if (Math.Round(value, decimals) != value)
				return Tuple.Create(string.Format(CultureInfo.CurrentCulture, "Enter no more than {0} decimal places.", decimals), value);
			return Tuple.Create(string.Empty, value);
		}
	}
}
