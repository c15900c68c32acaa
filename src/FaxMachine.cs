/*
 * Runs the fax machine, which raises printed objective papers. Other code reaches it through
 * `Instance`, which looks it up once by the GameObject name "FaxMachine". `Start` records the
 * objective paper's resting height as the "up" target and drops both papers to -0.3.
 * `f_PrintObjective` writes the text and raises the objective paper 2 s later;
 * `f_ObjectiveComplete` raises the completion paper at once, each with a sound.
 */
using DG.Tweening;
using UnityEngine;

public class FaxMachine : MonoBehaviour
{
    private static FaxMachine _instance;
    public static FaxMachine Instance
    {
        get
        {
            // The lookup runs only until one instance is cached; later calls return the cached
            // reference.
            if (_instance == null)
            {
                FaxMachine fax = GameObject.Find("FaxMachine").GetComponent<FaxMachine>();
                if (fax == null)
                {
                    Logger.Log("Faxmachine could not be found. Have you checked the name of the gameobject?");
                }
                else
                {
                    _instance = fax;
                }
                return _instance;
            }
            else
            {
                return _instance;
            }
        }
    }

    

    public Transform objectivePaper;
    public Transform objectiveCompletePaper;
    public Ease ease;

    public float paperTweenDuration;

    float upPos;



    public void f_PrintObjective(string description)
    {
        objectivePaper.GetComponent<FaxPaper>().LoadObjectivePaper(description);

        // The text is set at once, but the paper starts rising only after 2 s.
        Invoke("MovePaperUp", 2.0f);
    }
    public void f_ObjectiveComplete()
    {
        GetComponent<AudioSource>().Play();
        objectiveCompletePaper.DOLocalMoveY(upPos, paperTweenDuration).SetEase(ease);
    }

    // Use this for initialization
    void Start()
    {
        // Both papers later rise to this height, so the completion paper ends level with the
        // objective paper's starting height.
        upPos = objectivePaper.localPosition.y;
        // A zero-duration tween places the paper immediately.
        objectivePaper.DOLocalMoveY(-0.3f, 0);
        objectiveCompletePaper.DOLocalMoveY(-0.3f, 0);
    }
    private void Update()
    {
        // Pressing P raises the completion paper straight from the keyboard.
        if (Input.GetKeyDown(KeyCode.P))
        {
            f_ObjectiveComplete();
        }
    }

    void MovePaperUp()
    {
        GetComponent<AudioSource>().Play();
        objectivePaper.DOLocalMoveY(upPos, paperTweenDuration).SetEase(ease);
    }
}
