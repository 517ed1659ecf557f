/*
 * Takes touch and light commands as strings through public methods and applies them each frame.
 * SendTouchXY stores a touch point and marks the touch as down, and SendTouchUp clears it. While
 * touchEffect is on and the touch is down, Update casts a ray from the main camera through that
 * point. An object hit that has CubeMove is pushed against its move vector, and every "CubeTag"
 * object near it is shifted. SendLightMode chooses which of three named directional lights are
 * enabled.
 */
using System.Globalization;
using UnityEngine;

public class GameManager : MonoBehaviour {

	public float centerObjectSpeed;

	public float radiusToNeighborhoods;
	public float neighborhoodsSpeed;

	enum TouchState
	{
		DOWN, 
		UP
	};

	private Vector2 touchPos;
	private bool touchEffect = true;
	private TouchState touchState = TouchState.UP;

	// Use this for initialization
	void Start () {
	
	}

	void TapSelect()
	{
		if (touchState == TouchState.DOWN) {
			Ray ray = Camera.main.ScreenPointToRay (touchPos);
			RaycastHit hit;
			
			if (Physics.Raycast (ray, out hit)) {
				CubeMove cubeMove = hit.transform.gameObject.GetComponent<CubeMove>();
				if(cubeMove != null)
				{
				applyToNeighborhoods(hit.transform.position);
				// The hit object moves opposite to its own move vector at centerObjectSpeed units
				// per second.
				hit.transform.Translate(
					cubeMove.getMoveVector() * (-centerObjectSpeed) * Time.deltaTime
					);
				}
			}
		}
	}

	private void applyToNeighborhoods(Vector3 position)
	{
		// Bounds takes the full edge length, so radiusToNeighborhoods 4 gives a box reaching 2
		// units each side of the hit point.
		Bounds cubeBounds = new Bounds(position, new Vector3(radiusToNeighborhoods, radiusToNeighborhoods, radiusToNeighborhoods));
		
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("CubeTag"))
		{
			Collider c = go.GetComponent<Collider>();
			
			if (c != null && cubeBounds.Intersects(c.bounds))
			{
				CubeMove cubeMove = go.GetComponent<CubeMove>();

				if(cubeMove != null)
				{
					Vector3 moveVector = cubeMove.getMoveVector();
					if(cubeMove.invertTouchMoveDir)
					{
						// Neighbors flagged invertTouchMoveDir are moved along their vector
						// instead of against it.
						moveVector = Vector3.Scale(moveVector, new Vector3(-1, -1, -1));
					}
					
					go.transform.Translate(moveVector * -neighborhoodsSpeed);
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {
		if (touchEffect)
		{
		  TapSelect();
		}
	}

	/// <summary>
	/// Any string other than "yes" turns the touch effect off.
	/// </summary>
	public void setTouchEffect(string flag)
	{
		if(flag == "yes")
		{
		  touchEffect = true;
		}else
		{
		  touchEffect = false;
		}
	}

	public void SendTouchXY(string xy)
	{
		string[] touch = xy.Split(new[] {','});
		// Unity's screen y runs up from the bottom, so y is flipped: with height 800, "100,200"
		// becomes (100, 600). Parsing uses the invariant culture, so "." is the decimal separator.
		touchPos = new Vector2(float.Parse(touch[0], CultureInfo.InvariantCulture), Screen.height - float.Parse(touch[1], CultureInfo.InvariantCulture));
		touchState = TouchState.DOWN;
	}

	public void SendTouchUp(string empty)
	{
		touchState = TouchState.UP;
	}

	public void SendLightMode(string mode)
	{
		// A mode matching none of the four names leaves all lights as they are.
		if(mode == "third")
		{
			GameObject l1 = GameObject.Find("Directional light1");
			l1.light.enabled = false;
			GameObject l2 = GameObject.Find("Directional light2");
			l2.light.enabled = false;
			GameObject l3 = GameObject.Find("Directional light3");
			l3.light.enabled = true;
		}else if(mode == "first_second")
		{
			GameObject l1 = GameObject.Find("Directional light1");
			l1.light.enabled = true;
			GameObject l2 = GameObject.Find("Directional light2");
			l2.light.enabled = true;
			GameObject l3 = GameObject.Find("Directional light3");
			l3.light.enabled = false;
		}
		else if(mode == "first")
		{
			GameObject l1 = GameObject.Find("Directional light1");
			l1.light.enabled = true;
			GameObject l2 = GameObject.Find("Directional light2");
			l2.light.enabled = false;
			GameObject l3 = GameObject.Find("Directional light3");
			l3.light.enabled = false;
		}
		else if(mode == "second")
		{
			GameObject l1 = GameObject.Find("Directional light1");
			l1.light.enabled = false;
			GameObject l2 = GameObject.Find("Directional light2");
			l2.light.enabled = true;
			GameObject l3 = GameObject.Find("Directional light3");
			l3.light.enabled = false;
		}	
	}
}
