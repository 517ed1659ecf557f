/*
 * At startup, sets the CubeMove on the same object to a random speed, offset and distance, each
 * within its min–max range. CubeMove.Update reads speed and distance every frame. Offset is used
 * only in CubeMove.Start.
 */
using UnityEngine;

[RequireComponent(typeof(CubeMove))]
public class RandomCubeMove : MonoBehaviour {

	public float minSpeed;
	public float maxSpeed;

	public float minOffset;
	public float maxOffset;

	public float minDistance;
	public float maxDistance;

	// Use this for initialization
	void Start () {
		CubeMove cubeMove = GetComponent<CubeMove>();
		cubeMove.speed = Random.Range(minSpeed, maxSpeed);
		cubeMove.offset = Random.Range(minOffset, maxOffset);
		cubeMove.distance = Random.Range(minDistance, maxDistance);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
