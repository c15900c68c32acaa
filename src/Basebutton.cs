using UnityEngine;

/// <summary>
/// bascially a defunct class. this is the triggerprogressbutton thing.
/// </summary>
public class Basebutton : MonoBehaviour
{
}
