using UnityEngine;

public class CameraByScreenOrientation : MonoBehaviour
{
	public Vector3 landscapePosition;
	public Vector3 portraitPosition;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Any value other than "Portrait" selects the landscape position, including an empty or
	/// unknown string.
	/// </summary>
	public void SendRotationChanged(string orientation)
	{
		if (orientation == "Portrait")
		{
			transform.position = portraitPosition;
		}
		else
		{
			transform.position = landscapePosition;
		}
	}
}
