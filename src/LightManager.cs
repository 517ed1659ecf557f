using UnityEngine;

public class LightManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SendLightColor(string rgb)
	{
		string[] rgbs = rgb.Split(new[] {','});
		// Expects "r,g,b" in 0–255. For example, "255,128,0" gives (1, 0.502, 0).
		light.color = new Color(float.Parse(rgbs[0])/255.0f, float.Parse(rgbs[1])/255.0f, float.Parse(rgbs[2])/255.0f);
	}
}
