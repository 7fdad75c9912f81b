using UnityEngine;

public class PlaySound : MonoBehaviour {

	public bool playSound = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// A flag lets other scripts request playback, even from destroyed objects.
		if(playSound == true)
		{
			audio.Play();
			playSound = false;
		}
	}
}
