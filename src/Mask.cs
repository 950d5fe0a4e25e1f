/*
 * Makes a light mask flicker. Every half second it picks a random scale between minRange and
 * maxRange, and each frame it eases the x and y scale toward it.
 */
using UnityEngine;

public class Mask : MonoBehaviour {

	float elapsedTime;
	float lightScale;
	public float minRange;
	public float maxRange;
	
	void Start () {
		lightScale = 1.15f;
	}
	
	void Update () {
		
		elapsedTime += Time.deltaTime;
		
		if (elapsedTime > 0.5f) {
			lightScale = UnityEngine.Random.Range(minRange, maxRange);
			elapsedTime = 0f;
		}
		
		// Using deltaTime as the lerp factor closes only part of the gap each frame, so the scale
		// never snaps.
		transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(lightScale, lightScale, transform.localScale.z), Time.deltaTime * 1.0f);
	}
}
