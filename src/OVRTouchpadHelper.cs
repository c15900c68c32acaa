/*
 * Keeps its object alive across scene loads while it drives OVRTouchpad. It subscribes to touch
 * events in Start, calls the touchpad's Update every frame, and passes OnDisable on. The callback
 * switches on the touch type, and every case it lists is empty.
 */
using System;
using UnityEngine;

public sealed class OVRTouchpadHelper: MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

	void Start() 
	{
		OVRTouchpad.TouchHandler += LocalTouchEventCallback;
	}
	
	void Update()
	{
		OVRTouchpad.Update();
	}

	public void OnDisable() 
	{
		OVRTouchpad.OnDisable();
	}

	void LocalTouchEventCallback( object sender, EventArgs args )
	{
	    // A direct cast, so args of any other type throw an InvalidCastException.
	    OVRTouchpad.TouchArgs touchArgs = (OVRTouchpad.TouchArgs)args;
		
		switch (touchArgs.TouchType) 
		{
			case OVRTouchpad.TouchEvent.SingleTap:	break;
			case OVRTouchpad.TouchEvent.Left:		break;
			case OVRTouchpad.TouchEvent.Right:		break;
			case OVRTouchpad.TouchEvent.Up:			break;
			case OVRTouchpad.TouchEvent.Down:		break;
		}   
	}



}
