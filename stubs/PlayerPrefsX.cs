// Replacement for the community PlayerPrefsX script, written from its callers: an int array is
// kept in PlayerPrefs as one string and read back whole.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX {
	public static void SetIntArray (string key, int[] intArray) {
		PlayerPrefs.SetString (key, string.Join (",", intArray));
	}

	public static int[] GetIntArray (string key) {
		string stored = PlayerPrefs.GetString (key);
		return stored == "" ? new int[0] : stored.Split (',').Select (int.Parse).ToArray ();
	}
}
