/*
 * Loads the previous scene when the button is clicked.
 */
using UnityEngine;


public class BackButtonScript : Button
{
    public override void OnClick () {
       SceneManager.LoadPreviousScene ();
    }
}
