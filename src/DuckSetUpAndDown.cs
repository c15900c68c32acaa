using UnityEngine;
using DG.Tweening;

public class DuckSetUpAndDown : MonoBehaviour
{
    private Vector3 pos;

	public float amplitude = 0.5f;
    public float duration = 1.5f;
    public bool startUp;
    private float baseHeight;

    public float delay;

    void Start()
    {

        // set the movement direction of the object (all children move in a set way - in sync)
		baseHeight = transform.localPosition.y;
		if (!startUp)
        {
            amplitude *= -1;
        }
        DOVirtual.DelayedCall(delay, UpAndDown);
        
    }

    void UpAndDown()
    {
        // tween the ducks individually
        transform.DOLocalMoveY(baseHeight + amplitude, duration).OnComplete(UpAndDown).SetEase(Ease.InExpo).SetId("DuckSetUpAndDown");
        amplitude *= -1.0f;
    }

    public void StopUpAndDownAnim()
    {
        transform.DOKill();
    }
}
