/*
 * Drives an AI traffic car along a looping list of waypoints. Each frame, Update casts a forward
 * ray and two angled side rays. A hit brakes all four wheel colliders; otherwise the colliders get
 * motor torque and the tyre meshes spin. SteerTheCar then turns the body toward the current
 * waypoint and advances the index when the car is close.
 */
using UnityEngine;

public class TrafficCarController : MonoBehaviour 
{
	// Vehicle wheels
	public Transform[] wheels;
	public Transform[] frdisks;
	public Transform[] tyre;
	public float maxSteer=30f;
	public float divider= 30f;

	// Vehicle engine power
	public float enginePower;
	public float power;
	public float brake;
	public float steer;

	public bool isForwardGear;

	private bool apply_gas;
	private bool apply_brakes;
	public Vector3 CenterOfMAss;

	public int waypoint;
	public Transform[] target;

	public Quaternion rotation;

	public Transform temp;

	RaycastHit hit;
	public float AreaforChangePAth;
	// Raycasting ............
	public float Rayheight;
	public float RightSensorlength;
	public float distancrFromBody;
	public float LeftSensorlength;
	public float RightAngle;
	public float LeftAngle;




	void Start()
	{
		apply_gas = true;
		apply_brakes = false;
		// With the default steer preference of 15 this gives 270 / 15 = 18.
		divider = 270f / PlayerPrefs.GetInt ("steer", 15);
		GetComponent<Rigidbody> ().centerOfMass = CenterOfMAss;
		
	}

	void Update()
	{

		// The side sensors are cast only when this 5-unit forward ray misses, and any forward hit
		// brakes regardless of its tag.
		if (Physics.Raycast (transform.position + transform.up * Rayheight, transform.forward, out hit, 5)) {
			Debug.DrawLine (transform.position + transform.up * Rayheight, hit.point, Color.yellow);
			if (hit.collider.gameObject) {
				apply_gas = false;
			}
		} else if (Physics.Raycast (transform.position + transform.right * RightSensorlength + transform.forward * distancrFromBody + transform.up * Rayheight, Quaternion.AngleAxis (RightAngle, transform.up) * transform.forward, out hit, 8)) {
			Debug.DrawLine (transform.position + transform.right * RightSensorlength + transform.forward * distancrFromBody + transform.up * Rayheight, hit.point, Color.red);
			// Side hits on Grass or Street surfaces are ignored, so the road and verge don't stop
			// the car.
			if (hit.collider.tag != "Grass" && hit.collider.tag != "Street") {
				apply_gas = false;

			}
		} else if (Physics.Raycast (transform.position + -transform.right * LeftSensorlength + transform.forward * distancrFromBody + transform.up * Rayheight, Quaternion.AngleAxis (-LeftAngle, transform.up) * transform.forward, out hit, 8)) {
			Debug.DrawLine (transform.position + -transform.right * LeftSensorlength + transform.forward * distancrFromBody + transform.up * Rayheight, hit.point, Color.red);
			if (hit.collider.tag != "Grass" && hit.collider.tag != "Street") {
				apply_gas = false;

			}
		}
		if (!apply_gas) {
			BrakesTheCAr ();
		}
		if (apply_gas) {
			power = .6f;
			CollidersPower ();
			WheelRotation ();
			temp = target [waypoint];
		}

		// This is reset every frame, so braking lasts only while a sensor still detects something.
		apply_gas = true;
		SteerTheCar ();
	}




	// Find collider
	WheelCollider GetCollider(int n)
	{
		// wheels needs at least four entries, each with a WheelCollider, because indices 0 to 3
		// are used throughout.
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}

	void SteerTheCar()
	{
		Vector3 targetposition = new Vector3 (target [waypoint].transform.position.x, transform.position.y, target [waypoint].transform.position.z);

		Vector3 relativePoint = transform.InverseTransformPoint (targetposition);

		float factor = (relativePoint.x / relativePoint.magnitude) * 25;

		// Distance is measured to the waypoint flattened to the car's height. Inside
		// AreaforChangePAth the index advances, and it wraps to 0 after the last waypoint.
		if (relativePoint.magnitude < AreaforChangePAth) {
			
			if (waypoint < target.Length) {
				waypoint++;
			}
			if (waypoint == target.Length) {
				waypoint = 0;
			}
		}
		Quaternion rotation = Quaternion.LookRotation (target[waypoint].transform.position - transform.position);

		// The body itself is rotated toward the waypoint, closing about 2 × deltaTime of the gap
		// per frame, instead of steering the wheel colliders.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime*2);

	}
	void CollidersPower()
	{
		// handles  torque, brake ....
		power = power * enginePower * 1;

		GetCollider (0).brakeTorque = 0;
		GetCollider (1).brakeTorque = 0;
		GetCollider (2).brakeTorque = 0;
		GetCollider (3).brakeTorque = 0;

		GetCollider(0).motorTorque = power;
		GetCollider(1).motorTorque = power;
		GetCollider(2).motorTorque = power;
		GetCollider(3).motorTorque = power;
	}
	void BrakesTheCAr()
	{// to stop the car
		GetCollider (0).motorTorque = 0;
		GetCollider (1).motorTorque = 0;
		GetCollider (2).motorTorque = 0;
		GetCollider (3).motorTorque = 0;

		// Brake torque scales with mass, so a 2000 kg body gets 1000 on each wheel.
		GetCollider (0).brakeTorque = GetComponent<Rigidbody> ().mass * 0.5f;
		GetCollider (1).brakeTorque = GetComponent<Rigidbody> ().mass * 0.5f;
		GetCollider (2).brakeTorque = GetComponent<Rigidbody> ().mass * 0.5f;
		GetCollider (3).brakeTorque = GetComponent<Rigidbody> ().mass * 0.5f;

	}

	void WheelRotation()
	{
		// rotates wheel based on speed
		tyre [0].Rotate (GetCollider (0).rpm*6*Time.deltaTime, 0, 0);
		tyre [1].Rotate (GetCollider (1).rpm*6*Time.deltaTime, 0, 0);
		tyre [2].Rotate (GetCollider (2).rpm*6*Time.deltaTime, 0, 0);
		tyre [3].Rotate (GetCollider (3).rpm*6*Time.deltaTime, 0, 0);


	}
}
