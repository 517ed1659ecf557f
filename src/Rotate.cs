/*
 * While isEnabled is set, spins the object about the downward axis at speed degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	public float speed = 10.0f;
	public bool isEnabled;

	void Update()
	{
		if (isEnabled) {
			transform.Rotate (Vector3.down * Time.deltaTime * speed);
		}
	}
	
	public void SetRotation(bool opt)
	{
		isEnabled = opt;
	}
}
