using System.Globalization;

namespace Tripeaks.Framework.Utility
{
	/// <summary>
	/// Formatting of numbers for display.
	/// </summary>
	public static class NumberUtil
	{
		private static readonly string[] Units = { "", "K", "M", "B", "T" };

		/// <summary>
		/// The number as text of at most maxLength digits (also an extension of long): a longer number is divided by 1000 (K),
		/// 1000000 (M) and so on, without decimals, until it fits. For example 1234567 with 6 is
		/// "1234K" and 600 with 4 stays "600".
		/// </summary>
		public static string SimplifyNumberLength(this long number, int maxLength = 4)
		{
			long value = number;
			int unit = 0;
			while (digits(value) > maxLength && unit < Units.Length - 1)
			{
				value /= 1000;
				unit++;
			}
			return value.ToString(CultureInfo.InvariantCulture) + Units[unit];
		}

		/// <summary>
		/// Like SimplifyNumberLength, but a shortened number keeps one decimal (1250000 with 4 is "1.2M").
		/// </summary>
		public static string SimplifyNumberLength2(long number, int maxLength = 4)
		{
			if (digits(number) <= maxLength)
			{
				return number.ToString(CultureInfo.InvariantCulture);
			}
			double value = number;
			int unit = 0;
			while (digits((long)value) > maxLength && unit < Units.Length - 1)
			{
				value /= 1000d;
				unit++;
			}
			double floored = System.Math.Floor(value * 10d) / 10d;
			return floored.ToString("0.#", CultureInfo.InvariantCulture) + Units[unit];
		}

		/// <summary>
		/// The number with a comma between each group of three digits (1234567 is "1,234,567").
		/// </summary>
		public static string AddNumberSeparator(long number)
		{
			return number.ToString("#,0", CultureInfo.InvariantCulture);
		}

		/// <summary>How many digits a number has (the sign not counted).</summary>
		private static int digits(long value)
		{
			if (value < 0)
			{
				value = -value;
			}
			int n = 1;
			while (value >= 10)
			{
				value /= 10;
				n++;
			}
			return n;
		}
	}
}
