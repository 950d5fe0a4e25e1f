/*
 * Bobs the object up and down, reversing direction every floatDistance seconds, so floatDistance
 * is a time, not a distance. Each leg travels floatSpeed times floatDistance units.
 */
using UnityEngine;

public class FloatScript : MonoBehaviour {
	public float floatSpeed = .1F;
	public float floatDistance = 1.5F;
	
	private int floatDirection;
	private float timeToChangeFloatDirection;

	void Start () {
		floatDirection = 1;
	}

	void Update () {
		timeToChangeFloatDirection += Time.deltaTime;
		if (timeToChangeFloatDirection > floatDistance) {
			timeToChangeFloatDirection = 0;
			floatDirection *= -1;
		}
		transform.Translate (0, floatSpeed * Time.deltaTime * floatDirection, 0);
	}
}
