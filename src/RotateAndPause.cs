using UnityEngine;

public class RotateAndPause : MonoBehaviour {

	public float rotateSpeed = 20;
	public float maxPausTime = 5;

	private float pauseTime;
	private bool pausing;

	private bool rotateTo = true;
	private bool rotateBack;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Moves only after the pause timer runs out; rotateTo and rotateBack pick the direction.
		if (pauseTime <= 0 && rotateTo == true && gameObject.transform.rotation.x > 0)
		{
			transform.Rotate (Vector3.left * rotateSpeed * Time.deltaTime);
		} 

		else if (pauseTime <= 0 && rotateTo == true && gameObject.transform.rotation.x <= 0)		// Rotating Disc to 'off' when changing directions.
		{
			// When rotation.x reaches 0 or below, flip direction and start a pause of maxPausTime
			// seconds.
			pausing = true;
			rotateTo = false;
			rotateBack = true;					// use a bool to turn the obj 180 degrees to start rotating back.
			Quaternion newRotation = transform.rotation;
			newRotation.x = 1;
			newRotation.w = 0;
			transform.rotation = newRotation;
		} 

		else if (pauseTime <= 0 && rotateBack == true && gameObject.transform.rotation.x > 0)
		{
			transform.Rotate(Vector3.right * rotateSpeed * Time.deltaTime);
		} 

		else if (pauseTime <= 0 && rotateBack == true && gameObject.transform.rotation.x <= 0)
		{
			pausing = true;
			rotateTo = true;
			rotateBack = false;
			Quaternion newRotation = transform.rotation;
			newRotation.x = 1;
			newRotation.w = 0;
			transform.rotation = newRotation;
		}
		if (pausing == true) 
		{
			pauseTime = maxPausTime;
			pausing = false;			// pausing must be true for the game to take notice of the max pause time
		}
		// Counts down every frame, so with maxPausTime 5 motion resumes about 5 seconds later.
		pauseTime -= Time.deltaTime;
	}
}
