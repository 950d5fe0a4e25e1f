/*
 * Forwards the feet's trigger contacts with Stone-tagged colliders to the Player object as stay
 * and exit messages, so the player knows which stone is underfoot.
 */
using UnityEngine;

public class PlayerFootController : MonoBehaviour
{
		private GameObject player;

		void Start ()
		{
				player = GameObject.Find ("Player");
		}

		void OnTriggerStay2D (Collider2D collider)
		{
				if (collider.gameObject.tag.Equals ("Stone")) {
						player.SendMessage ("OnStoneCollisionStay", collider.gameObject);
				}
		}

		void OnTriggerExit2D (Collider2D collider)
		{
				if (collider.gameObject.tag.Equals ("Stone")) {
						player.SendMessage ("OnStoneCollisionExit");
				}
		}
}
