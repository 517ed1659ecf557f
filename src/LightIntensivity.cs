using UnityEngine;

[RequireComponent(typeof(Light))]
public class LightIntensivity : MonoBehaviour {

	public float minIntensity;
	public float maxIntensity = 1.0f;
	
	private float random;
	
	// Use this for initialization
	void Start () {
		// Random.Range with floats includes both ends, so this is a value in 0 to 65535.
		random = Random.Range(0.0f, 65535.0f);
	}
	
	// Update is called once per frame
	void Update () {
		float noise = Mathf.PerlinNoise(random, Time.time);
		// Perlin noise lies roughly in 0..1, which keeps the intensity between minIntensity and
		// maxIntensity.
		light.intensity = Mathf.Lerp(minIntensity, maxIntensity, noise);
	}
}
