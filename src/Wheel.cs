/*
 * Drives a wheel joint's motor and a light sprite from taps. Each tap toggles or blinks the lights
 * and counts toward speeding up the wheel. The first tap ramps motor speed from 5 to 30 over 3 s,
 * and the speed ramps back down after 7 s. A fifth tap within that window starts a faster
 * centrifuge run to 130 that takes over the motor. Motor speed is set through iTween ValueTo,
 * which calls the named setter on each update, and timer callbacks reset tapCount and the flags
 * when a run ends.
 */
using UnityEngine;

public class Wheel : GameBehaviour {
	public AudioClip audioCentrifuge;
	
	private bool isWheelSpeeding;
	private WheelJoint2D wheelJoint;
	private JointMotor2D tmpWheelMotor;

	private tk2dSprite lights;
	private bool areLightsBlinking;
	private bool areLightsOn;
	private string[] lightsOptions = new string[3];
	private int nextLights;

	private int tapCount;
	/// <summary>
	/// Cleared 7 s after a run starts, so the fifth tap must land within that window. tapCount
	/// counts every tap, and the == 5 check means taps after the fifth do not start another
	/// centrifuge.
	/// </summary>
	private bool canCentrifuge = true;
	private bool isCentrifuging;
	
	void Start () {
		lights = transform.Find("Lights").GetComponent<tk2dSprite>();

		lightsOptions[0] = "Lights_On_Blue";
		lightsOptions[1] = "Lights_On_Pink";
		lightsOptions[2] = "Lights_On_Yellow";

		wheelJoint = gameObject.GetComponent<WheelJoint2D>();
	}

	public void WheelTap () {
		LightsTap();
		SpeedUpWheel();
	}

	void SpeedUpWheel () {
		tapCount++;
		
		if (tapCount == 5 && canCentrifuge) {
			Centrifuge();
		}

		// Taps during a run only count toward the centrifuge; they do not restart the ramp.
		if (isWheelSpeeding) { return; }
		isWheelSpeeding = true;
		
		// The onupdate string names setMotorSpeed, so renaming that method stops the ramp from
		// reaching the motor.
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 5f,
			"to", 30f,
			"time", 3f,
			"onupdatetarget", gameObject,
			"onupdate", "setMotorSpeed",
			"easetype", iTween.EaseType.linear
		));
		
		StartCoroutine(WaitThenCallback(7f, delegate {
			canCentrifuge = false;

			// When a centrifuge run has taken over, its own timer resets the state, so this
			// callback ends here.
			if (isCentrifuging) { return; }
			
			iTween.ValueTo(gameObject, iTween.Hash(
				"from", 30f,
				"to", 5f,
				"time", 3f,
				"onupdatetarget", gameObject,
				"onupdate", "setMotorSpeed",
				"easetype", iTween.EaseType.linear
			));
			
			// Fires 0.2 s after the 3 s ramp-down, so the reset follows the last speed update,
			// 10.2 s after the first tap.
			StartCoroutine(WaitThenCallback(3.2f, delegate {
				tapCount = 0;
				canCentrifuge = true;
				isCentrifuging = false;
				isWheelSpeeding = false;
			}));
		}));
	}

	void setMotorSpeed (float speed) {
		// Ignores the normal ramp while centrifuging, so it cannot overwrite the centrifuge
		// speeds.
		if (isCentrifuging) { return; }

		// JointMotor2D is a struct, so it is copied, changed and assigned back; assigning
		// motorSpeed on wheelJoint.motor directly does not compile.
		tmpWheelMotor = wheelJoint.motor;
		tmpWheelMotor.motorSpeed = speed;
		wheelJoint.motor = tmpWheelMotor;
	}

	void Centrifuge () {
		isCentrifuging = true;
		
		AudioSource.PlayClipAtPoint(audioCentrifuge, new Vector3(0,0,0));
		
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 30f,
			"to", 130f,
			"time", 2f,
			"onupdatetarget", gameObject,
			"onupdate", "setCentrifugeMotorSpeed",
			"easetype", iTween.EaseType.linear
		));
		
		// The speed holds near 130 until 7 s, ramps to 5 over 6 s, and the state resets 13.2 s
		// after the fifth tap.
		StartCoroutine(WaitThenCallback(7f, delegate {
			iTween.ValueTo(gameObject, iTween.Hash(
				"from", 130f,
				"to", 5f,
				"time", 6f,
				"onupdatetarget", gameObject,
				"onupdate", "setCentrifugeMotorSpeed",
				"easetype", iTween.EaseType.linear
			));
			
			StartCoroutine(WaitThenCallback(6.2f, delegate {
				tapCount = 0;
				canCentrifuge = true;
				isCentrifuging = false;
				isWheelSpeeding = false;
			}));
		}));
	}

	void setCentrifugeMotorSpeed (float speed) {
		tmpWheelMotor = wheelJoint.motor;
		tmpWheelMotor.motorSpeed = speed;
		wheelJoint.motor = tmpWheelMotor;
	}
	
	void LightsTap () {
		if (areLightsBlinking) { return; }
		
		if (areLightsOn) {
			lights.SetSprite("Lights_Off");
			areLightsOn = false;
		} else {
			if (UnityEngine.Random.Range(0,2) == 0) {
				areLightsOn = true;
				lights.SetSprite(lightsOptions[nextLights]);
				// Only steady colour picks advance this, so successive steady lights go blue,
				// pink, then yellow.
				nextLights = (nextLights + 1) % 3;
			} else {
				// Blinking leaves areLightsOn false, so the first tap after the blink ends picks
				// again between steady and blinking instead of switching off.
				areLightsBlinking = true;
				lights.SetSprite(lightsOptions[0]);
				// Steps through the three colours every 0.5 s, twice over, then turns off at 3 s,
				// when taps on the lights are accepted again.
				StartCoroutine(WaitThenCallback(0.5f, delegate {
					lights.SetSprite(lightsOptions[1]);
				}));

				StartCoroutine(WaitThenCallback(1.0f, delegate {
					lights.SetSprite(lightsOptions[2]);
				}));

				StartCoroutine(WaitThenCallback(1.5f, delegate {
					lights.SetSprite(lightsOptions[0]);
				}));

				StartCoroutine(WaitThenCallback(2.0f, delegate {
					lights.SetSprite(lightsOptions[1]);
				}));

				StartCoroutine(WaitThenCallback(2.5f, delegate {
					lights.SetSprite(lightsOptions[2]);
				}));

				StartCoroutine(WaitThenCallback(3.0f, delegate {
					lights.SetSprite("Lights_Off");
					areLightsBlinking = false;
				}));
			}
		}
	}
}
