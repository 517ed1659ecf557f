using UnityEngine;

[RequireComponent(typeof(CubeMove))]
public class LightListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SendAnimateLight(string flag)
	{
		// Only "yes" resumes motion; any other string pauses this cube's CubeMove.
		GetComponent<CubeMove>().setUpdate(flag == "yes");
	}
}
