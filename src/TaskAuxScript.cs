using UnityEngine;

/// <summary>
/// Mission zones: a level whose mission names a place has a zone in zones (the other entries stay
/// empty). correct_zone is true while the player is within radius of it, and always true for a
/// level without one.
/// </summary>
public class TaskAuxScript : MonoBehaviour
{
	/// <summary>
	/// One a level, 0 to 15: the part of an object's name that the level's eating mission counts.
	/// </summary>
	public string[] special_names;
	public Transform[] zones;
	public float radius;
	public bool correct_zone;
	public event System.Action OnZoneReached;

	Transform zone;

	public void SetMission(int level)
	{
		zone = zones[level];
		correct_zone = zone == null;
	}

	void Update()
	{
		if (zone == null) return;

		bool inside = (PlayerController.Instance.player.transform.position - zone.position).sqrMagnitude < radius * radius;
		// Raised once on each entry.
		if (inside && !correct_zone && OnZoneReached != null) OnZoneReached();
		correct_zone = inside;
	}
}
