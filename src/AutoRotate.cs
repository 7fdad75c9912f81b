/*
 * Spins its object about its local x axis at rotateSpeed degrees per second.
 */
using UnityEngine;

public class AutoRotate : MonoBehaviour {

	public float rotateSpeed = 50;

	// Use this for initialization
	void Start () {
	
	}
	

	void Update () {
		transform.Rotate(Vector3.right * rotateSpeed * Time.deltaTime);
	}
}
