/*
 * A Button whose click loads the scene named in sceneName through SceneManager.
 */
using UnityEngine;

public class LoadSceneButton : Button 
{
	public string sceneName;
	
	public override void OnClick()
	{	
		SceneManager.LoadScene (sceneName);
	}
}
