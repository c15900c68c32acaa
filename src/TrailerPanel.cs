using UnityEngine;
using DG.Tweening;
/*
  This is intended to be a panel that moves up and down by passed in
  amounts. 
*/
public class TrailerPanel : MonoBehaviour {
	Vector3 closeRot;
	public Vector3 openRot;
	
	void Start () {
		closeRot = openRot;
		closeRot *= -1;
		GameController.getInstance().onStartGame += OpenPanel;
		GameController.getInstance().onStopGame += ClosePanel;
	}
	
	public void OpenPanel()
	{
		transform.DOLocalRotate(openRot,1f,RotateMode.WorldAxisAdd);
	}
	
	public void ClosePanel()
	{
		transform.DOLocalRotate(closeRot,1f,RotateMode.WorldAxisAdd);
	}
}
