/*
 * Drop-stone button that tints its sprite grey while disabled. On click it asks the player to drop
 * a stone, but the drop sound plays only while the button is enabled.
 */
using UnityEngine;

public class DropButton : Button {
	
	private SpriteRenderer dropButtonRenderer;
	private Color disabledColor;
	private bool buttonEnabled;
	
	public override void Start () {
		base.Start();
		disabledColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);
		dropButtonRenderer = GetComponent<SpriteRenderer>();
		buttonEnabled = true;
	}
	
	public override void Update () {
		base.Update();
		// The colour is reapplied every frame from the flag, so a SetEnabled call shows on the
		// next frame.
		if (buttonEnabled) {
			dropButtonRenderer.color = Color.white;
		} else { 
			dropButtonRenderer.color = disabledColor;
		}
	}
	
	public void SetEnabled(bool pEnabled) {
		buttonEnabled = pEnabled;
	}
	
	public override void OnClick () {
		if (buttonEnabled) {
			GameObject audioManagerGameObject = GameObject.Find("AudioManager");
			audioManagerGameObject.SendMessage("Play", AudioManager.SFX_DROP_STONE);
		}
		
		GameObject player = GameObject.Find("Player");
		player.SendMessage("DropStone");
	}
}
