/*
 * Runs one bus-driving level. It sets up the chosen bus's cameras and lights, tracks distance,
 * collisions and timing in the HUD, and handles stops, XP, pause and scene changes. A stop begins
 * in OnTriggerStay when the bus sits almost still inside a stop trigger. Two seconds later
 * BusReachedAtStation snaps the bus to the stop and signals the people; five seconds after that
 * BusStartAgain restarts the countdown and calls AddingXP, and AddingXPEnd counts the stop down
 * toward LevelCompleted two seconds later. isReachedAtStop is shared by these steps and by Update,
 * which holds the vertical input at zero while it is set. Paused freezes time one second after
 * showing its menu, and Resume, Restart and Home set Time.timeScale back to 1.
 */
using System;
using UnityEngine;
using UI = UnityEngine.UI;

[Serializable]
public class GamePlay : MonoBehaviour
{
	/// <summary>
	/// Update reads this controller's vertical input to drive the rear lights, and forces that
	/// input to zero while a stop is starting.
	/// </summary>
	public CarMain BusController;

	/// <summary>
	/// Slots for the people at the current stop, filled by MangePeople. Start and BusStartAgain
	/// reset it to five empty slots, so a stop's people object must have at most five children.
	/// </summary>
	public GameObject[] peopleArr;

	/// <summary>
	/// Set in OnTriggerStay when a stop begins and cleared by BusReachedAtStation. While it is
	/// true, Update keeps the vertical input at zero and OnTriggerStay ignores further stays.
	/// </summary>
	public bool isReachedAtStop;

	public GameObject busstoppoint;

	public GameObject busStopCameraPoint;

	public Camera busStopCamera;

	public GameObject gameUI;

	/// <summary>
	/// This and isDropBc are copied from the stop's BusInfo. BusReachedAtStation uses them to
	/// choose which MoveToBus flag to raise, and BusStartAgain clears both.
	/// </summary>
	public bool isPickBS;

	public bool isDropBc;

	/// <summary>
	/// Seconds given by the last stop. BusStartAgain truncates it to an int for the countdown, so
	/// 12.9 becomes 12.
	/// </summary>
	public float timeForNextStation;

	public TextMesh time;

	public GameTimer gameTimerController;

	public GameObject pauseBg;

	public GameObject resumeButton;

	public GameObject restartButton;

	public GameObject homeButton;

	public GameObject steeringModeButton;

	public GameObject arrowModeButton;

	public GameObject dashboard;

	public GameObject race;

	public GameObject breaks;

	public GameObject streeing;

	public GameObject left;

	public GameObject right;

	public GameObject Camera1;

	public GameObject Camera2;

	public UI.Text xpText;

	public UI.Text xpTextMessage;

	public UI.Text kmText;

	/// <summary>
	/// Running total seeded in Start from GameConstants.GetKm() and grown each frame by
	/// calculateDistance.
	/// </summary>
	public float DistanceTravelled;

	/// <summary>
	/// Position from the previous frame; calculateDistance measures against it and then replaces
	/// it.
	/// </summary>
	public Vector3 lastPosition;

	public UI.Text timeText;

	/// <summary>
	/// Raw count of collisions. The HUD shows CrashCountNo instead, which goes up once for every 25
	/// of these.
	/// </summary>
	public int CrashCount;

	public int CrashCountNo;

	public UI.Text crashText;

	public UI.Text peopleText;

	public int peopleCount;

	/// <summary>
	/// Stops left in the level, counted in Start from objects tagged BusStopNo and lowered by
	/// AddingXPEnd.
	/// </summary>
	public int busStopCount;

	/// <summary>
	/// Decides which controls, the left/right arrows or the steering control, appear when the HUD
	/// is shown again.
	/// </summary>
	public bool isArrowModeSelected;

	public Material dayMat;

	public Material nightMat;

	public GameObject LevelCompletedBg;

	public GameObject CrashedBg;

	public GameObject CRestartButton;

	public GameObject CHomeButton;

	public GameObject[] BrakeLights;

	public GameObject[] RaceLights;

	public GameObject frontLight1;

	public GameObject frontLight2;

	public GameObject redL1;

	public GameObject redL2;

	public GameObject redL3;

	public GameObject redL4;

	public GameObject whiteL1;

	public GameObject whiteL2;

	public AudioSource ButtonAudioSource;

	public AudioClip ButtonAudioClip;

	public AudioSource HornAudioSource;

	public AudioClip HornAudioClip;

	public AudioSource BusStopAudioSource;

	public AudioClip BusStopAudioClip;

	/// <summary>
	/// Position in the cycle CameraClick steps through: 0, 1 or 2.
	/// </summary>
	public int cameraCount;

	/// <summary>
	/// Tells LightClick whether the headlights are on now; it flips after each click.
	/// </summary>
	public bool LightOn;

	public GameObject OnLight;

	public GameObject OffLight;

	/// <summary>
	/// Replaces the inspector audio sources with new ones only for the clips that are assigned. The
	/// button, horn and stop handlers play these sources later.
	/// </summary>
	public virtual void Start()
	{
		if (ButtonAudioClip)
		{
			ButtonAudioSource = GameConstants.CreateAudioSource(ButtonAudioClip, gameObject);
		}
		if (HornAudioClip)
		{
			HornAudioSource = GameConstants.CreateAudioSource(HornAudioClip, gameObject);
		}
		if (BusStopAudioClip)
		{
			BusStopAudioSource = GameConstants.CreateAudioSource(BusStopAudioClip, gameObject);
		}
		// Counted before free mode runs. freeModeSettings hides objects tagged BusStop, not
		// BusStopNo, so this count is the same in both modes.
		busStopCount = GameObject.FindGameObjectsWithTag("BusStopNo").Length;
		Debug.Log("busStopCount " + busStopCount);
		isArrowModeSelected = true;
		// Free mode applies only when the stored FreeMode value is exactly 1.
		if (PlayerPrefs.GetInt("FreeMode") == 1)
		{
			freeModeSettings();
		}
		((Animation)LevelCompletedBg.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)CRestartButton.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)CHomeButton.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		// Walks bus indices 0 to 3. For the bus chosen by GameConstants.GetBus(), its cameras and
		// lights are cached in the fields and switched off, except the white lights, which are
		// cached but left on. For every other index the same objects are only switched off.
		// GameObject.Find sees only active objects, so an object that is already inactive here is
		// not cached and keeps its inspector value.
		for (int i = 0; i < 4; i++)
		{
			if (i == GameConstants.GetBus())
			{
				if (GameObject.Find("Bus" + i + "Camera1"))
				{
					Camera1 = GameObject.Find("Bus" + i + "Camera1");
					Camera1.SetActive(false);
				}
				if (GameObject.Find("Bus" + i + "Camera2"))
				{
					Camera2 = GameObject.Find("Bus" + i + "Camera2");
					Camera2.SetActive(false);
				}
				if (GameObject.Find("front" + i + "1"))
				{
					frontLight1 = GameObject.Find("front" + i + "1");
					frontLight1.SetActive(false);
				}
				if (GameObject.Find("front" + i + "2"))
				{
					frontLight2 = GameObject.Find("front" + i + "2");
					frontLight2.SetActive(false);
				}
				if (GameObject.Find("red" + i + "1"))
				{
					redL1 = GameObject.Find("red" + i + "1");
					redL1.SetActive(false);
				}
				if (GameObject.Find("red" + i + "2"))
				{
					redL2 = GameObject.Find("red" + i + "2");
					redL2.SetActive(false);
				}
				if (GameObject.Find("red" + i + "3"))
				{
					redL3 = GameObject.Find("red" + i + "3");
					redL3.SetActive(false);
				}
				if (GameObject.Find("red" + i + "4"))
				{
					redL4 = GameObject.Find("red" + i + "4");
					redL4.SetActive(false);
				}
				if (GameObject.Find("white" + i + "1"))
				{
					whiteL1 = GameObject.Find("white" + i + "1");
				}
				if (GameObject.Find("white" + i + "2"))
				{
					whiteL2 = GameObject.Find("white" + i + "2");
				}
			}
			else
			{
				if (GameObject.Find("Bus" + i + "Camera1"))
				{
					GameObject.Find("Bus" + i + "Camera1").SetActive(false);
				}
				if (GameObject.Find("Bus" + i + "Camera2"))
				{
					GameObject.Find("Bus" + i + "Camera2").SetActive(false);
				}
				if (GameObject.Find("front" + i + "1"))
				{
					GameObject.Find("front" + i + "1").SetActive(false);
				}
				if (GameObject.Find("front" + i + "2"))
				{
					GameObject.Find("front" + i + "2").SetActive(false);
				}
				if (GameObject.Find("red" + i + "1"))
				{
					GameObject.Find("red" + i + "1").SetActive(false);
				}
				if (GameObject.Find("red" + i + "2"))
				{
					GameObject.Find("red" + i + "2").SetActive(false);
				}
				if (GameObject.Find("red" + i + "3"))
				{
					GameObject.Find("red" + i + "3").SetActive(false);
				}
				if (GameObject.Find("red" + i + "4"))
				{
					GameObject.Find("red" + i + "4").SetActive(false);
				}
				if (GameObject.Find("white" + i + "1"))
				{
					GameObject.Find("white" + i + "1").SetActive(false);
				}
				if (GameObject.Find("white" + i + "2"))
				{
					GameObject.Find("white" + i + "2").SetActive(false);
				}
			}
		}
		((Animation)pauseBg.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)resumeButton.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)restartButton.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)homeButton.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)steeringModeButton.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)arrowModeButton.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)xpTextMessage.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		// Child 0 of each mode button marks the selected mode. Both markers start hidden, and
		// Paused shows the right one.
		arrowModeButton.transform.GetChild(0).gameObject.SetActive(false);
		steeringModeButton.transform.GetChild(0).gameObject.SetActive(false);
		xpText.text = GameConstants.GetXp().ToString();
		// Distance continues from the value GameConstants returns rather than starting at zero.
		DistanceTravelled = GameConstants.GetKm();
		kmText.text = GameConstants.GetKm().ToString();
		peopleText.text = peopleCount.ToString();
		crashText.text = CrashCount.ToString();
		lastPosition = transform.position;
		// isArrowModeSelected was set true above, so a level opens with the arrow controls shown
		// and the steering control hidden.
		if (isArrowModeSelected)
		{
			left.SetActive(true);
			right.SetActive(true);
			((Animation)left.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
			((Animation)right.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
			streeing.SetActive(false);
		}
		else
		{
			streeing.SetActive(true);
			((Animation)streeing.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
			left.SetActive(false);
			right.SetActive(false);
		}
		// The stop camera stays off until BusReachedAtStation turns it on.
		busStopCamera.gameObject.SetActive(false);
		peopleArr = new GameObject[5];
	}

	/// <summary>
	/// Deactivates every object tagged BusStop; Start calls it when free mode is on.
	/// </summary>
	public virtual void freeModeSettings()
	{
		GameObject[] gameObjectsWithTag = GameObject.FindGameObjectsWithTag("BusStop");
		for (int i = 0; i < gameObjectsWithTag.Length; i++)
		{
			gameObjectsWithTag[i].SetActive(false);
		}
	}

	/// <summary>
	/// Every collision counts, but the HUD shows only CrashCountNo, which rises once per 25 hits.
	/// The 25th collision shows 1 and the 50th shows 2, while the 26th to 49th change nothing on
	/// screen.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision)
	{
		CrashCount++;
		Debug.Log("CrashCount . . . " + CrashCount);
		if (CrashCount % 25 == 0)
		{
			CrashCountNo++;
			crashText.text = CrashCountNo.ToString();
		}
	}

	/// <summary>
	/// Adds the straight-line distance moved since the last frame and stores the rounded total
	/// through GameConstants. It then shows that total divided by 100, with one decimal. For a
	/// stored 1234: 1234 × 0.1 = 123.4, rounded to 123, divided by 10 gives 12.3.
	/// </summary>
	public virtual void calculateDistance()
	{
		DistanceTravelled += Vector3.Distance(transform.position, lastPosition);
		lastPosition = transform.position;
		GameConstants.SetKm(Mathf.Round(DistanceTravelled));
		kmText.text = (Mathf.Round(GameConstants.GetKm() * 0.1f) / 10).ToString();
	}

	/// <summary>
	/// Runs every frame: distance, timer text, holding the bus at a stop and the rear lights.
	/// </summary>
	public virtual void Update()
	{
		calculateDistance();
		timeText.text = gameTimerController.text;
		if (!(transform.rotation.y <= 90f))
		{
			if (!(transform.rotation.y >= -90f))
			{
				Debug.Log("Crashed");
			}
		}
		// Holds the bus still for the two seconds between OnTriggerStay and BusReachedAtStation.
		if (isReachedAtStop)
		{
			BusController.SetVerticalInput(0f);
		}
		// Input 0 switches the red lights off and dims the white ones to 0.5, and input -1 turns
		// the red lights on at intensity 2 with the white ones at 1. Any other input value leaves
		// the lights as they were. redL1 to redL4 must be assigned, while the white lights are
		// checked before use.
		if (BusController.verticalInputValue == 0f)
		{
			redL1.GetComponent<Light>().intensity = 1f;
			redL1.SetActive(false);
			redL2.GetComponent<Light>().intensity = 1f;
			redL2.SetActive(false);
			redL3.GetComponent<Light>().intensity = 1f;
			redL3.SetActive(false);
			redL4.GetComponent<Light>().intensity = 1f;
			redL4.SetActive(false);
			if (whiteL1)
			{
				whiteL1.GetComponent<Light>().intensity = 0.5f;
			}
			if (whiteL2)
			{
				whiteL2.GetComponent<Light>().intensity = 0.5f;
			}
		}
		if (BusController.verticalInputValue == -1f)
		{
			redL1.SetActive(true);
			redL1.GetComponent<Light>().intensity = 2f;
			redL2.SetActive(true);
			redL2.GetComponent<Light>().intensity = 2f;
			redL3.SetActive(true);
			redL3.GetComponent<Light>().intensity = 2f;
			redL4.SetActive(true);
			redL4.GetComponent<Light>().intensity = 2f;
			if (whiteL1)
			{
				whiteL1.GetComponent<Light>().intensity = 1f;
			}
			if (whiteL2)
			{
				whiteL2.GetComponent<Light>().intensity = 1f;
			}
		}
	}

	/// <summary>
	/// Copies each child of the stop's people object into peopleArr by index and leaves the later
	/// slots as they were. A sixth child would fall outside the five slots.
	/// </summary>
	public virtual void MangePeople(GameObject Peoples)
	{
		for (int i = 0; i < Peoples.transform.GetChildCount(); i++)
		{
			peopleArr[i] = Peoples.transform.GetChild(i).gameObject;
			Debug.Log(peopleArr[i].name);
		}
	}

	/// <summary>
	/// Sets isBusReachedAtPoint on the MoveToBus of each filled slot. Empty slots are skipped, and
	/// every filled slot needs a MoveToBus component.
	/// </summary>
	public virtual void PeopleMoveTowardBus()
	{
		for (int i = 0; i < peopleArr.Length; i++)
		{
			if (peopleArr[i])
			{
				MoveToBus moveToBus = peopleArr[i].GetComponent<MoveToBus>();
				moveToBus.isBusReachedAtPoint = true;
			}
		}
	}

	/// <summary>
	/// Same walk as PeopleMoveTowardBus, but it sets isBusStopAtPoint instead.
	/// </summary>
	public virtual void PeopleMoveTowardStation()
	{
		for (int i = 0; i < peopleArr.Length; i++)
		{
			if (peopleArr[i])
			{
				MoveToBus moveToBus = peopleArr[i].GetComponent<MoveToBus>();
				moveToBus.isBusStopAtPoint = true;
			}
		}
	}

	/// <summary>
	/// Called repeatedly while the bus stays inside a trigger, and the other collider must carry
	/// BusInfo. Forward speed is the dot product of velocity and the bus's forward direction. A
	/// stop begins only when that speed is from -0.1 up to just below 0.1: 0.05 or -0.1 starts it,
	/// while 0.1 or -0.2 does not. isReachedAtStop keeps later calls from starting the same stop
	/// twice.
	/// </summary>
	public virtual void OnTriggerStay(Collider other)
	{
		float forwardSpeed = Vector3.Dot(gameObject.rigidbody.velocity, gameObject.transform.forward);
		if (!(forwardSpeed >= 0.1f) && !(forwardSpeed < -0.1f) && !isReachedAtStop)
		{
			isReachedAtStop = true;
			BusInfo busInfo = other.gameObject.GetComponent<BusInfo>();
			isPickBS = busInfo.isPick;
			isDropBc = busInfo.isDrop;
			MangePeople(busInfo.peoplesArrObj);
			busInfo.busStopShade.SetActive(false);
			busstoppoint = busInfo.busStopPoint;
			busStopCameraPoint = busInfo.busStopCameraPoint;
			timeForNextStation = busInfo.timetoNextStation;
			// The countdown stays paused until BusStartAgain restarts it.
			gameTimerController.isPausedTimer = true;
			Debug.Log("timeForNextStation " + timeForNextStation);
			BusStopAudioSource.Play();
			// BusReachedAtStation moves the bus to the stop two seconds from now. The stop's
			// trigger collider is destroyed at the same moment, so it cannot start this stop
			// again.
			Invoke("BusReachedAtStation", 2f);
			Destroy(other, 2f);
		}
	}

	/// <summary>
	/// Only logs and plays the button sound; the vertical input is not changed here.
	/// </summary>
	public virtual void BrackePressed()
	{
		Debug.Log("BrackePressed ");
		ButtonAudioSource.Play();
	}

	/// <summary>
	/// Hides the HUD, places the stop camera at the stop's camera point and snaps the bus to
	/// busstoppoint. Clearing isReachedAtStop lets Update stop holding the input. If the pick and
	/// drop flags are both set, both people flags are raised. BusStartAgain ends the stop five
	/// seconds later.
	/// </summary>
	public virtual void BusReachedAtStation()
	{
		Debug.Log("reached at point");
		gameUI.SetActive(false);
		busStopCamera.gameObject.SetActive(true);
		busStopCamera.transform.position = busStopCameraPoint.transform.position;
		busStopCamera.transform.rotation = busStopCameraPoint.transform.rotation;
		transform.position = busstoppoint.transform.position;
		transform.rotation = busstoppoint.transform.rotation;
		isReachedAtStop = false;
		if (isPickBS)
		{
			PeopleMoveTowardBus();
		}
		if (isDropBc)
		{
			PeopleMoveTowardStation();
		}
		Invoke("BusStartAgain", 5f);
	}

	/// <summary>
	/// XP is lowered only when it stays at zero or above. With XP at 20 nothing changes, and
	/// DeductingXPEnd is not scheduled.
	/// </summary>
	public virtual void DeductingXP()
	{
		if (GameConstants.GetXp() - 25 >= 0)
		{
			GameConstants.SetXp(GameConstants.GetXp() - 25);
			xpText.text = GameConstants.GetXp().ToString();
			xpTextMessage.text = "Crash\n+" + 25 + " XP";
			((Animation)xpTextMessage.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
			// DeductingXPEnd shrinks the message again after two seconds.
			Invoke("DeductingXPEnd", 2f);
		}
	}

	public virtual void DeductingXPEnd()
	{
		((Animation)xpTextMessage.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
	}

	/// <summary>
	/// Always adds 50 XP; only the message text depends on the timer, and displaySeconds above zero
	/// selects the within-time text. AddingXPEnd shrinks the message and counts the stop two
	/// seconds later.
	/// </summary>
	public virtual void AddingXP()
	{
		GameConstants.SetXp(GameConstants.GetXp() + 50);
		xpText.text = GameConstants.GetXp().ToString();
		xpTextMessage.text = "Late Deduction\n+" + 25 + " XP";
		if (gameTimerController.displaySeconds > 0)
		{
			xpTextMessage.text = "Within Time\n+" + 50 + " XP";
		}
		((Animation)xpTextMessage.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		Invoke("AddingXPEnd", 2f);
	}

	/// <summary>
	/// Each scheduled call from AddingXP lowers busStopCount by one. The level ends
	/// once it reaches zero or below.
	/// </summary>
	public virtual void AddingXPEnd()
	{
		((Animation)xpTextMessage.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		busStopCount--;
		if (busStopCount <= 0)
		{
			LevelCompleted();
		}
	}

	/// <summary>
	/// Hides the HUD and shows the completion panel with its restart and home buttons. A scene
	/// object named Ads must exist, because the Find result is used without a check.
	/// </summary>
	public virtual void LevelCompleted()
	{
		GameObject.Find("Ads").SendMessage("ShowChartboostInterstetial");
		((Animation)xpText.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)kmText.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)timeText.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)crashText.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)peopleText.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)dashboard.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)race.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)breaks.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)LevelCompletedBg.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		((Animation)CRestartButton.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		((Animation)CHomeButton.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
	}

	/// <summary>
	/// The completion panel's buttons reuse the same Restart and Home that the pause menu uses.
	/// </summary>
	public virtual void CRestartButtonClick()
	{
		Restart();
	}

	public virtual void CHomeButtonClick()
	{
		Home();
	}

	/// <summary>
	/// Ends a stop. It hides the stop camera, shows the HUD, empties peopleArr so the last stop's
	/// people are not signalled again, and restarts the countdown from timeForNextStation starting
	/// now. It then awards XP, which in turn counts this stop toward completion.
	/// </summary>
	public virtual void BusStartAgain()
	{
		BusStopAudioSource.Play();
		Debug.Log("BusStartAgain");
		busStopCamera.gameObject.SetActive(false);
		gameUI.SetActive(true);
		peopleArr = new GameObject[5];
		isPickBS = false;
		isDropBc = false;
		gameTimerController.countDownSeconds = (int)timeForNextStation;
		gameTimerController.startTime = Time.time;
		gameTimerController.isPausedTimer = false;
		AddingXP();
		// Random.Range with int bounds excludes the upper bound, so the count is 1 or 2.
		peopleCount = UnityEngine.Random.Range(1, 3);
		peopleText.text = peopleCount.ToString();
	}

	public virtual void BusControllerMode()
	{
	}

	/// <summary>
	/// Only records the choice and moves the marker; the controls themselves switch when Resume
	/// runs.
	/// </summary>
	public virtual void StreeingModeClick()
	{
		ButtonAudioSource.Play();
		isArrowModeSelected = false;
		arrowModeButton.transform.GetChild(0).gameObject.SetActive(false);
		steeringModeButton.transform.GetChild(0).gameObject.SetActive(true);
	}

	/// <summary>
	/// Cycles through three states: 0 turns Camera1 on, 1 turns Camera2 on, and 2 turns both off
	/// and returns to 0. Both cameras must have been found in Start.
	/// </summary>
	public virtual void CameraClick()
	{
		ButtonAudioSource.Play();
		if (cameraCount == 0)
		{
			cameraCount++;
			Camera1.SetActive(true);
			Camera2.SetActive(false);
		}
		else if (cameraCount == 1)
		{
			cameraCount++;
			Camera1.SetActive(false);
			Camera2.SetActive(true);
		}
		else if (cameraCount == 2)
		{
			cameraCount = 0;
			Camera1.SetActive(false);
			Camera2.SetActive(false);
		}
	}

	/// <summary>
	/// When LightOn is true, this turns the headlights and red lights off and raises the ambient
	/// light to 0.7 grey. When it is false, it turns them on and lowers the ambient light to 0.3.
	/// OnLight and OffLight swap so that only one shows. While the vertical input is zero, Update
	/// switches the red lights off again each frame.
	/// </summary>
	public virtual void LightClick()
	{
		ButtonAudioSource.Play();
		if (LightOn)
		{
			frontLight1.SetActive(false);
			frontLight2.SetActive(false);
			redL1.SetActive(false);
			redL2.SetActive(false);
			redL3.SetActive(false);
			redL4.SetActive(false);
			OnLight.SetActive(true);
			OffLight.SetActive(false);
			RenderSettings.ambientLight = new Color(0.7f, 0.7f, 0.7f, 1f);
		}
		else
		{
			frontLight1.SetActive(true);
			frontLight2.SetActive(true);
			redL1.SetActive(true);
			redL2.SetActive(true);
			redL3.SetActive(true);
			redL4.SetActive(true);
			OnLight.SetActive(false);
			OffLight.SetActive(true);
			RenderSettings.ambientLight = new Color(0.3f, 0.3f, 0.3f, 1f);
		}
		LightOn = !LightOn;
	}

	public virtual void HornClick()
	{
		HornAudioSource.Play();
	}

	/// <summary>
	/// Mirror of StreeingModeClick for arrow mode.
	/// </summary>
	public virtual void ArrowModeClick()
	{
		ButtonAudioSource.Play();
		isArrowModeSelected = true;
		arrowModeButton.transform.GetChild(0).gameObject.SetActive(true);
		steeringModeButton.transform.GetChild(0).gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the pause menu and hides the HUD and the active controls. isArrowModeSelected picks
	/// which mode marker shows and which controls hide. Time is frozen only one second later, so
	/// the scale animations run while time still moves.
	/// </summary>
	public virtual void Paused()
	{
		GameObject.Find("Ads").SendMessage("ShowChartboostInterstetial");
		ButtonAudioSource.Play();
		((Animation)pauseBg.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		((Animation)resumeButton.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		((Animation)restartButton.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		((Animation)homeButton.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		((Animation)steeringModeButton.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		((Animation)arrowModeButton.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		BusControllerMode();
		((Animation)xpText.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)kmText.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)timeText.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)crashText.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)peopleText.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)dashboard.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)race.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)breaks.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		if (isArrowModeSelected)
		{
			arrowModeButton.transform.GetChild(0).gameObject.SetActive(true);
			steeringModeButton.transform.GetChild(0).gameObject.SetActive(false);
			left.SetActive(false);
			right.SetActive(false);
		}
		else
		{
			arrowModeButton.transform.GetChild(0).gameObject.SetActive(false);
			steeringModeButton.transform.GetChild(0).gameObject.SetActive(true);
			streeing.SetActive(false);
		}
		Invoke("PauseEverything", 1f);
	}

	/// <summary>
	/// A timeScale of 0 stops physics and scaled time until Resume, Restart or Home sets it back to
	/// 1.
	/// </summary>
	public virtual void PauseEverything()
	{
		Time.timeScale = 0f;
	}

	public virtual void Resume()
	{
		ButtonAudioSource.Play();
		Time.timeScale = 1f;
		// Cancels a PauseEverything still pending from Paused. Without this, resuming within a
		// second would freeze the game again.
		CancelInvoke("PauseEverything");
		((Animation)pauseBg.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)resumeButton.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)restartButton.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)homeButton.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)steeringModeButton.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		((Animation)arrowModeButton.GetComponent(typeof(Animation))).animation.Play("ScaleDownAnim");
		arrowModeButton.transform.GetChild(0).gameObject.SetActive(false);
		steeringModeButton.transform.GetChild(0).gameObject.SetActive(false);
		((Animation)xpText.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		((Animation)kmText.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		((Animation)timeText.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		((Animation)crashText.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		((Animation)peopleText.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		((Animation)dashboard.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		((Animation)race.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		((Animation)breaks.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		// Shows whichever controls isArrowModeSelected now names, so a mode picked while paused
		// takes effect here.
		if (isArrowModeSelected)
		{
			left.SetActive(true);
			((Animation)left.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
			right.SetActive(true);
			((Animation)right.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		}
		else
		{
			streeing.SetActive(true);
			((Animation)streeing.GetComponent(typeof(Animation))).animation.Play("ScaleUpAnim");
		}
	}

	/// <summary>
	/// Time.timeScale is global and survives a scene load, so it is reset to 1 before the GamePlay
	/// scene is reloaded.
	/// </summary>
	public virtual void Restart()
	{
		ButtonAudioSource.Play();
		Time.timeScale = 1f;
		Application.LoadLevel("GamePlay");
	}

	/// <summary>
	/// Asks the Ads object to show an ad, then resets time and loads MainMenu.
	/// </summary>
	public virtual void Home()
	{
		GameObject.Find("Ads").SendMessage("ShowUnityAds");
		ButtonAudioSource.Play();
		Time.timeScale = 1f;
		Application.LoadLevel("MainMenu");
	}
}
