/*
 * Makes an orb a one-time pickup. When the player enters it, the player's jump height rises by
 * jumpPowerIncrement, and the respawn point and spotlight move above the orb. PlaySound is then
 * flagged to play on its next Update, and the orb destroys itself.
 */
using UnityEngine;

public class OnCollectOrb : MonoBehaviour {

	private GameObject player;
	private GameObject spotlight;

	private bool collided;
	private float jumpPowerIncrement = 5;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		spotlight = GameObject.FindGameObjectWithTag ("Spotlight");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player" && !collided) {

			// Destroy only takes effect at the end of the frame, so this flag blocks a second
			// trigger call before then.
			collided = true;
			player.GetComponent<CharacterMotor>().jumping.baseHeight = player.GetComponent<CharacterMotor>().jumping.baseHeight + jumpPowerIncrement;
			player.GetComponent<PlayerReset>().respawnPosition = new Vector3(transform.position.x,transform.position.y + 8 ,transform.position.z);

			spotlight.transform.position = new Vector3(transform.position.x,transform.position.y + 6.8f ,transform.position.z);

			player.GetComponent<PlaySound>().playSound = true;

			Destroy(gameObject);

		}
	}
}
