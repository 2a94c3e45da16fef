internal static class ArrayHelpers
{
	/// <summary>
	/// True for the same array, or for two arrays of equal length and equal elements.
	/// </summary>
	public static bool ArraysEqual(int[] a, int[] b)
	{
		if (a == b)
		{
			return true;
		}
		if (a == null || b == null || a.Length != b.Length)
		{
			return false;
		}
		for (int i = 0; i < a.Length; i++)
		{
			if (a[i] != b[i])
			{
				return false;
			}
		}
		return true;
	}
}
