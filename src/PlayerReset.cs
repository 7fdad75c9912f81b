/*
 * Respawns the player whenever it falls below y -15 or reset is raised, either by the R key or by
 * other scripts. Backspace instead stores jump height 5 and reloads the level.
 */
using UnityEngine;

public class PlayerReset : MonoBehaviour {

	public bool reset = false;
	private float lowestPosition = -15;

	public Vector3 respawnPosition = new Vector3(0.8f,10,-11.5f);

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		//RESET GAME
		if (Input.GetKeyUp (KeyCode.Backspace)) {

			PlayerPrefs.SetFloat("jumpHeight" , 5);
			gameObject.GetComponent<CharacterMotor>().jumping.baseHeight = PlayerPrefs.GetFloat("jumpHeight");
			Application.LoadLevel("GameLevel");
		}

		if (Input.GetKeyUp (KeyCode.R)) {
			reset = true;
		}

		if (transform.position.y < lowestPosition || reset) {

			transform.position = respawnPosition;

			reset = false;
			// A zero trail lifetime drops the trail on the respawn frame, so the teleport draws no
			// streak; every other frame restores 30 seconds.
			gameObject.GetComponent<TrailRenderer>().time = 0;
		
		} else {

			gameObject.GetComponent<TrailRenderer>().time = 30;
		
		}

	}
}
