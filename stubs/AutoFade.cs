// Replacement for the community AutoFade script, written from its callers: it loads the named
// scene; the fade itself is drawing and is left out.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class AutoFade {
	public static void LoadLevel (string levelName, float fadeOutTime, float fadeInTime, Color color) {
		SceneManager.LoadScene (levelName);
	}
}
