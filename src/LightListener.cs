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
		bool v;
		// Only "yes" resumes motion; any other string pauses this cube's CubeMove.
		if(flag == "yes")
		{
			v = true;
		}else
		{
			v = false;
		}
		GetComponent<CubeMove>().setUpdate(v);
	}
}
