using UnityEngine;

public class ShowPoints : MonoBehaviour
{
	private static ShowPoints _instance;
	public static ShowPoints instance
	{
		get
		{
			if(_instance == null)
				_instance = new ShowPoints();
			return _instance;
		}
	}

	ObjectPool pool;
	
	// Use this for initialization
	void Awake ()
	{
		_instance = this;
		
		pool = GetComponent<ObjectPool>();
	}

	/// <summary>
	/// points showing the player. 
	/// The static way,
	/// call from any other script
	/// </summary>
	/// <param name="scoreValue">Score value.</param>
	/// <param name="pos">Position.</param>
	public void Show(int scoreValue,Vector3 pos)
	{
		GameObject go = pool.GetPooledObject();
		go.transform.position = pos;
		go.transform.localScale = Vector3.zero;
		
		go.GetComponent<PointGraphic>().DoPoint(scoreValue);
		
		go.SetActive(true);
	}
}
