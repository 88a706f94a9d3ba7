using System.Globalization;

/// <summary>
/// Whole numbers as plain decimal digits, with a leading minus when negative, whatever the
/// machine's culture.
/// </summary>
public static class StringConverter
{
	public static string ToString(long value)
	{
		return value.ToString(CultureInfo.InvariantCulture);
	}
}
