/*
 * Selects which VR rig to show. Awake registers the singleton and disables every rig and every FPS
 * counter. Start then re-enables both counters when DrawFPS is set, plus the rig matching
 * Platform. Because Awake runs before Start, exactly one rig ends up active for a listed platform.
 */
using UnityEngine;

[System.Serializable]
public class DeviceSetup : MonoBehaviour {

	public GameObject viveSetup;
	public GameObject gearVrSetup;
	public GameObject cardboardSetup;

	public GameObject obj_FPS_CounterGear;
	public GameObject obj_FPS_CounterCardboard;

	public bool DrawFPS;

	public bool LogStrings;

	private static DeviceSetup _instance;

	public static DeviceSetup Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.Find("SETUP").GetComponent<DeviceSetup>();
				return _instance;
			}
			else
			{
				return _instance;
			}
		}
	}

	/// <summary>
	/// Hidden from the inspector. Unless it is assigned before Start, it keeps the enum default of
	/// GEAR.
	/// </summary>
	[HideInInspector]
	public PLATFORM Platform;

	void Awake(){
		_instance = this;

		obj_FPS_CounterCardboard.SetActive (false);
		obj_FPS_CounterGear.SetActive (false);

		viveSetup.SetActive(false);
		gearVrSetup.SetActive(false);
		cardboardSetup.SetActive(false);
	}

	void Start () {
		if (DrawFPS) {
			obj_FPS_CounterCardboard.SetActive (true);
			obj_FPS_CounterGear.SetActive (true);
		}

		switch (Platform) {

		case PLATFORM.VIVE:
			viveSetup.SetActive(true);
			break;

		case PLATFORM.GEAR:
			gearVrSetup.SetActive(true);
			break;

		case PLATFORM.CARDBOARD:
			cardboardSetup.SetActive(true);
			break;
		}
	}

	public enum PLATFORM{
		GEAR,
		CARDBOARD,
		VIVE
	};
}
