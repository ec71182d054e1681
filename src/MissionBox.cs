using UnityEngine;

/// <summary>
/// Mission panel marker; PlayerController only keeps a reference to it.
/// </summary>
public class MissionBox : MonoBehaviour
{
}
