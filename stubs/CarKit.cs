// Stand-ins for the car kit (RCC_CarControllerV3, RCC_Camera, RCC_UIDashboardDisplay,
// RCC_DashboardInputs) and the minimap (bl_MiniMap): a plain car that drives on its Rigidbody from
// the input axes, a camera that records its car and view, and a dashboard Text.
using UnityEngine;
using UnityEngine.UI;

public class RCC_CarControllerV3 : MonoBehaviour
{
	const float Acceleration = 8, Deceleration = 6, MaxSpeed = 20, TurnRate = 45;
	public bool canControl;
	public float gasInput, steerInput, handbrakeInput;
	/// <summary>The car's real speed, km/h.</summary>
	public float speed;

	/// <summary>Gas and steering from the Vertical and Horizontal axes while canControl; no gas or the
	/// handbrake slows the car to a stop.</summary>
	void Update()
	{
		var body = GetComponent<Rigidbody>();
		if (canControl)
		{
			gasInput = Input.GetAxis("Vertical");
			steerInput = Input.GetAxis("Horizontal");
		}
		float v = Vector3.Dot(body.velocity, transform.forward), dt = Time.deltaTime;
		if (!body.isKinematic)
		{
			if (handbrakeInput > 0 || gasInput == 0)
				v = v > 0 ? System.Math.Max(v - Deceleration * dt, 0) : System.Math.Min(v + Deceleration * dt, 0);
			else
				v = System.Math.Clamp(v + gasInput * Acceleration * dt, -MaxSpeed / 4, MaxSpeed);
			transform.Rotate(0, steerInput * TurnRate * dt * System.Math.Clamp(v / 5, -1, 1), 0);
			body.velocity = transform.forward * v + Vector3.up * body.velocity.y;
		}
		speed = System.Math.Abs(v) * 3.6f;
	}
}

public class RCC_Camera : MonoBehaviour
{
	public GameObject playerCar;
	public string view = "outside";
	public void SetPlayerCar(GameObject player) => playerCar = player;
	public void SetIndSideCameraView() => view = "inside";
	public void SetOutSideCameraView() => view = "outside";
}

public class RCC_UIDashboardDisplay : MonoBehaviour
{
	public void showDistanceText(double distance) => GetComponent<Text>().text = distance + " km";
}

public class RCC_DashboardInputs : MonoBehaviour
{
	public RCC_CarControllerV3 currentCarController;
}

public class bl_MiniMap : MonoBehaviour
{
	public GameObject m_Target;
}
