// Stand-in for the PlayerPrefsX helper: int and bool arrays kept in PlayerPrefs as one string.
using UnityEngine;

public static class PlayerPrefsX
{
	/// <summary>
	/// Stored as comma-separated numbers here, unlike PlayerPrefsX, which saves an encoded string.
	/// </summary>
	public static void SetIntArray(string key, int[] values) { PlayerPrefs.SetString(key, string.Join(",", values)); }

	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		string stored = PlayerPrefs.GetString(key, null);
		if (stored != null) return stored.Length == 0 ? new int[0] : System.Array.ConvertAll(stored.Split(','), int.Parse);
		int[] values = new int[defaultSize];
		System.Array.Fill(values, defaultValue);
		return values;
	}

	public static void SetBoolArray(string key, bool[] values) { SetIntArray(key, System.Array.ConvertAll(values, v => v ? 1 : 0)); }

	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
	{
		return System.Array.ConvertAll(GetIntArray(key, defaultValue ? 1 : 0, defaultSize), v => v != 0);
	}
}
