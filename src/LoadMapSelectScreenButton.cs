/*
 * Passes its difficulty to the next scene as the DIFFICULTY parameter, then loads sceneName.
 */
using UnityEngine;

public class LoadMapSelectScreenButton : LoadSceneButton
{
    public int difficulty;


    public override void OnClick()
    {
        SceneManager.AddParameter("DIFFICULTY", difficulty);
        SceneManager.LoadScene(sceneName);   
    }
}
