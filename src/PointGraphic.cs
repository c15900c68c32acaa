using UnityEngine;
using DG.Tweening;

public class PointGraphic : MonoBehaviour
{
	//text mesh targetted to the player

	TextMesh textMesh;

	Transform target;
	bool targetting;

	//the graphic of the point display
	public Transform graphic;
	//time active
	float duration = 1.5f;
	//scale relative to distance
	public float scale = 0.3f;
	//start offset
	float moveOffset = 5;
	//clamp minimum distance
	public float minDist = 0.05f;
	//clamp minimum scale
	public float minScale = 0.04f;



	void Start ()
	{
		target = Camera.main.transform;
	}

	void Update ()
	{
		if(targetting)
			UpdateToTarget(target);

	}

	/// <summary>
	/// Make the graphic look at the target
	/// ad set the scale according to the distance
	/// </summary>
	/// <param name="t">T.</param>
	public void UpdateToTarget(Transform t)
	{
		transform.DOLookAt(t.position,0,AxisConstraint.X | AxisConstraint.Z);

		float dist = Vector3.Distance(transform.position,t.position);
		dist = Mathf.Max(dist,minDist);

		float s = dist * scale;
		s = Mathf.Max(s,minScale);

		transform.localScale = Vector3.one * s;
	}

	public void SetText(string text)
	{
		graphic.GetComponent<TextMesh>().text = text;
	}

	string FormatScore(int score,int numDigits)
	{
		//add in front 0 if the size between numDigits and eachscore doesn't match

		string s = score.ToString();
		while(s.Length < numDigits)
		{
			s = "0" + s;
		}

		return s;
	}

	/// <summary>
	/// the player has shot a duck, affiliate the targeting
	/// animate it
	/// it is pool object
	/// when it dies, it resets
	/// </summary>
	/// <param name="score">Score.</param>
	public void DoPoint(int score)
	{
		targetting = true;
		//smooth followpos
		if(score < 0)
			graphic.GetComponent<TextMesh>().text = "-" + Mathf.Abs(score);
		else
			graphic.GetComponent<TextMesh>().text = "+" + score;

		Vector3 p = (transform.position + new Vector3(0,moveOffset * transform.localScale.x,0));
		graphic.DOMove(p,duration);
		graphic.GetComponent<TextMesh>().GetComponent<Renderer>().material.DOFade(0,0);


		Sequence s = DOTween.Sequence();
		//fade in
		s.Append(graphic.GetComponent<TextMesh>().GetComponent<Renderer>().material.DOFade(0.9f,duration*0.3f));
		//fade out
		s.Append(graphic.GetComponent<TextMesh>().GetComponent<Renderer>().material.DOFade(0f,duration*0.5f).SetDelay(duration *0.2f));

		s.Play();

		Invoke("Kill",duration);
	}

	void Kill()
	{
		targetting = false;
		gameObject.SetActive(false);
	}
}
