/*
 * Drives a duck-juice meter. Game start begins a once-per-second tween of the bar and subscribes
 * to score gains. Game stop unsubscribes and empties the meter. Spending juice on the special
 * drops a barrel, and a shake signals that there is not enough juice.
 */
using UnityEngine;
using DG.Tweening;

public class DuckJuice : MonoBehaviour {

	public Transform juice;
	public float maxJuice;
	public float specialCost;

	public GameObject barrelDrop;

	ParticleSystem pSystem;

	private float currentDuckJuice;

	private float maxYscale = 1f;
	private float updateFrequency = 1f;

	void Start(){
        pSystem = GetComponent<ParticleSystem> ();
        GameController.getInstance().onStartGame += StartJuice;
        GameController.getInstance().onStopGame += ResetJuice;
	}

    public void StartJuice()
    {
        InvokeRepeating("UpdateJuice", updateFrequency, updateFrequency);
        GameScore.getInstance().onAddScore += AddJuice;
    }

    public void ResetJuice()
    {
        CancelInvoke("UpdateJuice");
        GameScore.getInstance().onAddScore -= AddJuice;
        currentDuckJuice = 0;
        // Tweens the bar back down to zero straight away instead of waiting for the next repeat.
        UpdateJuice();
    }

	public void UseSpecial(){
		// The check is a strict comparison, so juice exactly equal to specialCost is refused.
		if (currentDuckJuice > specialCost) {
			DrainDuckJuice (specialCost);
			barrelDrop.SetActive (true);
			pSystem.Play ();
		} else {
			transform.DOShakeRotation (0.1f, 20f, 5, 0, true).SetId("NotEnoughJuice");
		}
	}

	private void DrainDuckJuice(float juiceUsed){
		currentDuckJuice -= juiceUsed;
		currentDuckJuice = Mathf.Clamp (currentDuckJuice, 0f, maxJuice);
	}

	private void AddJuice(int addedScore){
		// Integer division happens before the add: a score of 120 adds 2, while a score of 49 adds
		// nothing.
		currentDuckJuice += addedScore / 50;
		currentDuckJuice = Mathf.Clamp (currentDuckJuice, 0f, maxJuice);
	}

	private void UpdateJuice(){
		// The scale is the fill fraction. For example, 25 of a max of 100 gives a target Y scale
		// of 0.25.
		TweenScale (Mathf.Clamp(maxYscale * (currentDuckJuice / maxJuice), 0f, maxYscale));
	}

	private void TweenScale(float targetScale){
		juice.DOScaleY (targetScale, updateFrequency).SetEase(Ease.OutBounce).OnUpdate(UpdatePosition);
	}

	public void UpdatePosition(){
		// Moves the bar by the same amount as its scale, so 0.25 puts it at Y -0.75.
		juice.localPosition = new Vector3 (0f, -1 + juice.localScale.y, 0f);
	}
}
