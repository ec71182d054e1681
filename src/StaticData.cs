using UnityEngine;

/// <summary>
/// Values shared between scenes, read from the preferences.
/// </summary>
public static class StaticData
{
	public static int MissionLevel;
	public static bool TutorialCompleted;

	/// <summary>
	/// MissionLevel is the stored LevelCurrent, which is 0 in survival.
	/// </summary>
	public static void Init()
	{
		MissionLevel = PlayerPrefs.GetInt("LevelCurrent");
		TutorialCompleted = PlayerPrefs.GetInt("tutor") == 1;
	}

	public static void Save()
	{
		PlayerPrefs.SetInt("tutor", TutorialCompleted ? 1 : 0);
		PlayerPrefs.Save();
	}
}
