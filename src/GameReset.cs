/*
 * Acts as a level-end trigger that carries the player's jump height across level reloads through
 * PlayerPrefs.
 */
using UnityEngine;

public class GameReset : MonoBehaviour {
	private GameObject player;

	public GameObject orb;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");

		// A missing key reads as 0, so having no saved value, or a saved 0, falls back to 5.
		if (PlayerPrefs.GetFloat("jumpHeight") == 0) {
			player.GetComponent<CharacterMotor>().jumping.baseHeight = 5;
		} else {
			player.GetComponent<CharacterMotor>().jumping.baseHeight = PlayerPrefs.GetFloat("jumpHeight");
		}



	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player") {

			PlayerPrefs.SetFloat("jumpHeight", player.GetComponent<CharacterMotor>().jumping.baseHeight);

			// Resets the respawn point to the same start position that PlayerReset uses by
			// default, then reloads.
			player.GetComponent<PlayerReset>().respawnPosition = new Vector3(0.8f,10,-11.5f);
			player.GetComponent<PlayerReset>().reset = true;
			Application.LoadLevel("GameLevel");

		}
	}
}
