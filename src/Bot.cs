using UnityEngine;

/// <summary>
/// What the player, allies, the radar and the health bars read from any creature.
/// </summary>
public abstract class Bot : MonoBehaviour
{
	public abstract float Health { get; set; }
	public abstract float HealthMax { get; set; }
	public abstract bool Agressive { get; set; }
}
