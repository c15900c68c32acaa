/*
 * Shows the average FPS, refreshed four times a second.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    private TextMesh textF;

	float frameCount;
	float dt;
	float fps;
	int i_FPS;
	float updateRate = 4.0F;

	void Start(){
		textF = GetComponent<TextMesh> ();
	}

	void Update(){
		frameCount++;
		dt += Time.deltaTime;
		if (dt > 1.0/updateRate ){
			fps = frameCount / dt ;
			frameCount = 0;
			// Subtracting the window instead of zeroing carries the leftover time into the next
			// sample.
			dt -= 1.0f/updateRate ;
			i_FPS = (int)fps;
            textF.text = ("FPS: " + i_FPS.ToString());
		}
	}
}
