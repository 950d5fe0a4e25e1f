/// <summary>
/// Loads scenes by name and keeps a stack of previous scene names for back navigation. It also
/// holds a shared Hashtable that carries parameters between scenes and a reference to the menu
/// music object so it can be stopped.
/// </summary>
public static class SceneManager
{
	public static UnityEngine.GameObject menuMusic;
	private static System.Collections.Hashtable parameters = new System.Collections.Hashtable();
	private static System.Collections.Stack loadedScenes = new System.Collections.Stack ();

	public static void StopPlayingMenuMusic() {
		if (menuMusic != null) {
			menuMusic.SendMessage ("StopPlayingMenuMusic");
			menuMusic = null;
		}
	}

	public static void AddParameter (string name, object value)
	{
		// Removing the old entry first lets a name be reassigned, since Hashtable.Add throws on an
		// existing key.
		if (parameters.Contains (name)) {
			parameters.Remove (name);
		}
		parameters.Add (name, value);	
	}

	public static void LoadScene (string sceneName)
	{
		if (sceneName.Length > 0) {
			loadedScenes.Push (UnityEngine.Application.loadedLevelName);
			UnityEngine.Application.LoadLevel (sceneName);
		}
	}

	public static System.Collections.Hashtable GetSceneParameters ()
	{
		return parameters;
	}

	public static void DiscardPreviousScene ()
	{
		if (loadedScenes.Count > 0)
			loadedScenes.Pop ();
	}

	public static void LoadPreviousScene ()
	{
		if (loadedScenes.Count > 0) {
			string sceneName = (string)loadedScenes.Pop ();
			UnityEngine.Application.LoadLevel (sceneName);
		}
	}
}
