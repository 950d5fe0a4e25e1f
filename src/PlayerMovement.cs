/*
 * Moves the player one maze cell at a time. Start finds the starting cell in the Maze's matrix.
 * Each Walk method checks the neighbouring cell, records a target position WALK_DISTANCE away and
 * updates the grid position at once. Update then translates toward the target at SPEED and snaps
 * onto it once it is passed. New walks are refused while a step is running or the player is dead,
 * which keeps the grid position and the world position in step.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

	public GameObject maze;
	private PlayerController playerController;

	private const float SPEED = 4F;
	private const float WALK_DISTANCE = 2.5F;
	private float stepTime;
	private bool isMoving; //Serve pra ele nao ir pra la e pra ca enlouquecidamente. Só depois que ele termina é q ele muda de direção
	private float nextPositionX;
	private float nextPositionY;
	/// <summary>
	/// Direction signs are inverted relative to the world axes: directionX 1 means moving left and
	/// directionY 1 means moving down, because Update translates by minus SPEED times direction.
	/// </summary>
	private int directionX;
	private int directionY;
	private string currentAnimation;

	private int[,] mazeMatrix;
	private int playerPositionRow;
	public int playerPositionCol;

	void Start () {
		playerController = gameObject.GetComponent<PlayerController> ();
		PlayAnimation("PlayerIdle");
		Maze mazeScript = maze.GetComponent<Maze> ();
		mazeMatrix = mazeScript.mazeMatrix;
		int mazeSize = mazeMatrix.GetLength(0);
		
		for (int i = 0; i < mazeSize; i++) {
			for (int j = 0; j < mazeSize; j++) {
				// The PLAYER cell is the start. If there are several, the last in row order wins.
				if (mazeMatrix[i, j] == GameConstants.PLAYER) {
					playerPositionRow = i;
					playerPositionCol = j;
				}
			}
		}
		
		nextPositionX = gameObject.transform.position.x;
		nextPositionY = gameObject.transform.position.y;
	}

	void Update () {
		if (playerController.dead) {
			return;
		}

		if (isMoving) {
			// Because the signs are inverted, directionX below zero means moving right, which is
			// why it plays PlayerWalkRight.
			if (directionX < 0) {
				PlayAnimation("PlayerWalkRight");
			} else if (directionX > 0) {
				PlayAnimation("PlayerWalkLeft");
			} 
			
			if (directionY < 0) {
				PlayAnimation("PlayerWalkUp");
			} else if (directionY > 0) {
				PlayAnimation("PlayerWalkDown");
			}

			float deltaTime = Time.deltaTime;
			transform.Translate(-SPEED * directionX * deltaTime, -SPEED * directionY * deltaTime, 0);

			PlayStepSound();

			// Once the position passes the target, it is snapped back onto it, so overshoot from a
			// large deltaTime never builds up across steps. At SPEED 4, a 2.5-unit step takes
			// about 0.625 seconds.
			if (directionX > 0) {
				if (transform.position.x < nextPositionX) {
					transform.position = new Vector3(nextPositionX, transform.position.y, transform.position.z);
					isMoving = false;
				}
			} else if (directionX < 0) {
				if (transform.position.x > nextPositionX) {
					transform.position = new Vector3(nextPositionX, transform.position.y, transform.position.z);
					isMoving = false;
				}
			} else if (directionY < 0) {
				if (transform.position.y > nextPositionY) {
					transform.position = new Vector3(transform.position.x, nextPositionY, transform.position.z);
					isMoving = false;		
				}
			} else if (directionY > 0) {
				if (transform.position.y < nextPositionY) {
					transform.position = new Vector3(transform.position.x, nextPositionY, transform.position.z);
					isMoving = false;
				}
			}
		} else {
			// This runs on every idle frame, so it also keeps the targets equal to the current
			// position and the animation on idle.
			StopWalking();
		}
	}

	private void PlayStepSound() {
		stepTime += Time.deltaTime;
		// Plays a step sound every 0.2 seconds of walking. StopWalking sets stepTime to 1, so the
		// first frame of the next step plays a sound at once.
		if (stepTime >= .2f) {
			playerController.audioManager.SendMessage("Play", AudioManager.SFX_STEP);
			stepTime = 0;
		}
	}

	private void PlayAnimation(string animation) {
		// Animator.Play is called only when the name changes, so a running clip is not restarted
		// each frame.
		if (!animation.Equals(currentAnimation)) {
			playerController.animator.Play(animation);
			currentAnimation = animation;
		}
	}

	public void StopWalking() {
		isMoving = false;
		stepTime = 1;
		directionX = 0;
		directionY = 0;
		nextPositionX = gameObject.transform.position.x;
		nextPositionY = gameObject.transform.position.y;
		PlayAnimation("PlayerIdle");
	}

	/// <summary>
	/// Walls, wall tops, wall traps and the door block the way. There is no bounds check, so the
	/// maze edge must be made of blocking cells.
	/// </summary>
	private bool CanWalk(int row, int col) {
		if (mazeMatrix[row, col] == GameConstants.WALL || 
		    mazeMatrix[row, col] == GameConstants.WALL_TOP || 
		    mazeMatrix[row, col] == GameConstants.WALL_TRAP ||
		    mazeMatrix[row, col] == GameConstants.DOOR) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// The target cell is checked before anything changes, so a blocked move leaves position and
	/// state as they were. The grid column updates now, before the body arrives.
	/// </summary>
	public void WalkLeft() {
		if (playerController.dead || isMoving) {
			return;
		}
		int row = playerPositionRow;
		int col = playerPositionCol - 1;
		if (!CanWalk(row, col)) {
			return;
		}

		nextPositionX = gameObject.transform.position.x - WALK_DISTANCE;
		nextPositionY = gameObject.transform.position.y;
		isMoving = true;
		directionX = 1;
		directionY = 0;
		playerPositionCol -= 1;
	}

	public void WalkRight() {
		if (playerController.dead || isMoving) {
			return;
		}
		int row = playerPositionRow;
		int col = playerPositionCol + 1;
		if (!CanWalk(row, col)) {
			return;
		}
		isMoving = true;
		nextPositionX = gameObject.transform.position.x + WALK_DISTANCE;
		nextPositionY = gameObject.transform.position.y;	
		directionX = -1;
		directionY = 0;
		playerPositionCol += 1;
	}

	public void WalkUp() {
		if (playerController.dead || isMoving) {
			return;
		}
		int row = playerPositionRow - 1;
		int col = playerPositionCol;
		if (!CanWalk(row, col)) {
			return;
		}
		isMoving = true;
		nextPositionX = gameObject.transform.position.x;
		nextPositionY = gameObject.transform.position.y + WALK_DISTANCE;
		directionX = 0;
		directionY = -1;
		playerPositionRow -= 1;
	}

	public void WalkDown() {
		if (playerController.dead || isMoving) {
			return;
		}
		int row = playerPositionRow + 1;
		int col = playerPositionCol;
		if (!CanWalk(row, col)) {
			return;
		}
		isMoving = true;
		nextPositionX = gameObject.transform.position.x;
		nextPositionY = gameObject.transform.position.y - WALK_DISTANCE;
		directionX = 0;
		directionY = 1;
		playerPositionRow += 1;
	}
}
