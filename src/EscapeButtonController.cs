/*
 * On Android, the Escape key returns to the previous scene. If loadPreviousScene is off and exit
 * is on, it destroys the top banner and quits instead.
 */
using UnityEngine;

public class EscapeButtonController : MonoBehaviour
{
		public bool exit = false;
		/* Causes change to previous scene. */
		public bool loadPreviousScene = true;

		// Update is called once per frame
		void Update ()
		{
				if (Application.platform == RuntimePlatform.Android) {
						if (Input.GetKeyDown (KeyCode.Escape)) {
								if (loadPreviousScene) {
										SceneManager.LoadPreviousScene ();
								} else if (exit) {
										GameObject banner = GameObject.Find ("BannerAtTop");
										if (banner != null) {
												banner.SendMessage ("DestroyBanner");
										}
										Application.Quit ();
								}
						}
				}
		}
}
