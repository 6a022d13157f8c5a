using UnityEngine;

/// <summary>
/// The player's shield: GameManager finds it on the object named "Player", and bullets fly at it.
/// </summary>
public class Shield : MonoBehaviour
{
}
