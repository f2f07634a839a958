/*
 * Holds static game state that scenes and scripts share: the chosen animal, level, health, pause
 * and death flags, movement flags and wave time. Mode serves as a PlayerPrefs key.
 */
using UnityEngine;

public class StaticVariables  {

	public static  bool soundsEnabled = true;
	/// <summary>
	/// 1-based: callers index GameManager.Instance.Animals with AnimalId - 1.
	/// </summary>
	public static int AnimalId = 1;
	public static int LevelCount = 1;
	public static int HealthCount = 100;
	public static int lion_Level = 1;
	public static  bool isHorseMoving;
    public static int NoofAnimalsDied = 0;
    public static float TimeForWave = 180;
	public static int MaxLevels = 8;
	public static float PlayerHealth = 100;
	public static bool IsWheelRotating = true;
	public static bool game_Pause = false;
	public static bool LionAttack = false;
	public static string CheetahPrefs = "Cheetah";
	public static string LionPrefs = "Lion";
	public static string DinoPrefs ="Dino";
	public static string HorsePrefs ="horse";
	public static string DogPrefs ="Dog";
	public static string Mode="Mode";

	public static bool isHorseAnimatingJumporRearUp =false;
	public static bool isStandAnimRunning =false;

	/// <summary>
	/// Clears the per-run movement and animation flags and the death count; HealthCount and
	/// IsPlayerDead are not touched, so callers set them separately.
	/// </summary>
	public static void reset()
	{
		NoofAnimalsDied =0;
		CheckPointNow= false;
		LionAttack = false;
		isHorseMoving = false;
		IsRotating = false;
		isHorseAnimatingJumporRearUp =false;
		isStandAnimRunning =false;
	}

	public static bool CheckPointNow=false;
	public static bool IshitBAg=false;
	public static bool NoSideRotate=false;
	public static bool isGameSlow=false;
	public static bool IsGameOver=false;
	public static bool IsLevelCompleted=false;
	public static bool IsRotating=false;
	public static int maxHunter=0;
	public static int maxDeaths=0;
	public static int maxPoints=0;
	public static int maxDeers=0;
	public static int maxWolfs=0;
	public static int maxThief=0;
	public static bool IsPlayerDead = false;




}
