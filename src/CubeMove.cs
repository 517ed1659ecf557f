/*
 * Moves the object back and forth along one axis: Start picks the axis vector and fixes the lower
 * bound as the object's starting coordinate plus offset, and Update reverses direction when the
 * coordinate passes the bounds. Start must run before Update, which relies on both. setUpdate
 * pauses or resumes the motion, and getMoveVector gives other scripts the axis.
 */
using UnityEngine;

public class CubeMove : MonoBehaviour {
	public enum MoveDir
	{
		X,
		Y,
		Z
	};
	public MoveDir moveDir;
	public int dir = 1;
	private float startPosition;
	private Vector3 moveVector;
	public float distance;
	public float speed;

	public float offset;

	private bool update = true;

	public bool invertTouchMoveDir;

	// Use this for initialization
	void Start () {
		switch (moveDir) 
		{
			case MoveDir.X : 
				moveVector = Vector3.right;
				startPosition = transform.position.x;
				break;
			case MoveDir.Y :
				moveVector = Vector3.up;
				startPosition = transform.position.y;
				break;
			case MoveDir.Z :
				moveVector = Vector3.forward;
				startPosition = transform.position.z;
				break;
			default:
				moveVector = Vector3.right;
				startPosition = transform.position.x;
				break;
		};
		startPosition = startPosition + offset;
	}

	public void setUpdate(bool flag)
	{
		update = flag;
	}

	// Update is called once per frame
	void Update () {
		if (!update)
		{
			return;
		}
		float position;
		switch (moveDir) 
		{
			case MoveDir.X : 
				position = transform.position.x;
				break;
			case MoveDir.Y :
				position = transform.position.y;
				break;
			case MoveDir.Z :
				position = transform.position.z;
				break;
			default:
				position = transform.position.x;
				break;
		};
		// With startPosition 2 and distance 3, dir becomes -1 once the coordinate passes 5 while
		// moving up, and becomes 1 again once it drops below 2.
		if (dir == 1 && position > (startPosition + distance)) {
			dir = -1;
		} else if (position < (startPosition)) {
			dir = 1;
		}
		// Translate is scaled by deltaTime, so speed is in units per second.
		transform.Translate (moveVector * Time.deltaTime * speed * dir);
	}

	public Vector3 getMoveVector()
	{
		return moveVector;
	}
}
