/*
 * Spawns balls as children of this object at random intervals, choosing the kind by weight from a
 * list built for the cached difficulty and the current level. Start and OnEnable reset that state,
 * and BallBehaviour calls UpdateSpawnablesList again after a level-up to rebuild the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class BallSpawner : MonoBehaviour
{
    [Space(5f)]
    [Header("Drag all possible balls here in their order")]
    public GameObject[] BallArray;
    [Space(5f)]
    [Header("Ball spawning ratios for each difficulty.")]
    [Space(-10f)]
    [Header("0 = Easy, 1 = Normal, 2 = Hard")]
    public DifficultiesArray[] DifficultyLevelArray;

    [System.Serializable]
    public class DifficultiesArray
    {
        /// <summary>
        /// One ratio set per level, indexed by level.
        /// </summary>
        public SpawnablesRatio[] IndividualLevelRatios;
    }

    [System.Serializable]
    public class SpawnablesRatio
    {
        /// <summary>
        /// Weight for each ball index in BallArray; the weight is how many list entries that ball
        /// gets.
        /// </summary>
        public int[] SpawnableBallsRatio;
    }

    [Space(5f)]
    public int CurrentLevel;
    public int DifficultyLevel;
    float CountDownTimer;
    float MaxCountDownTime;
    List<int> PossibleSpawnables = new List<int>();

    void Start()
    {
        // A reset gives a three-second grace before the first ball; otherwise the timer keeps its
        // value, starting at 0 so a ball appears on the first frame.
        if (SettingLogic.Instance.Data.ShouldResetBalls)
        {
            CountDownTimer = 3f;
        }
        MaxCountDownTime = SettingLogic.Instance.Data.SpawnRateMaxTime;
        // Overwritten straight away by UpdateSpawnablesList with the saved level.
        CurrentLevel = 0;
        DifficultyLevel = SettingLogic.Instance.Data.SelectedDificulty.DifficultyID;
        UpdateSpawnablesList();
    }

    void OnEnable()
    {
        if (SettingLogic.Instance.Data.ShouldResetBalls)
        {
            CountDownTimer = 3f;
        }
        MaxCountDownTime = SettingLogic.Instance.Data.SpawnRateMaxTime;
        CurrentLevel = 0;
        DifficultyLevel = SettingLogic.Instance.Data.SelectedDificulty.DifficultyID;
        UpdateSpawnablesList();
    }

    void Update()
    {
        CountDownTimer -= Time.deltaTime;

        if (CountDownTimer < 0 && BallArray != null && PossibleSpawnables != null)
        {
            // Integer Random.Range excludes the upper bound, so every list entry is equally
            // likely.
            var ArrayNumber = PossibleSpawnables[Random.Range(0, PossibleSpawnables.Count)];

            
           
            if (ArrayNumber < BallArray.Length && BallArray[ArrayNumber] != null)
            {
                Instantiate(BallArray[ArrayNumber], transform);

                MaxCountDownTime = SettingLogic.Instance.Data.SpawnRateMaxTime;
                // The next spawn comes at a random time between 0 and SpawnRateMaxTime, so the
                // average gap is half of it.
                CountDownTimer = Random.Range(0f,MaxCountDownTime);
            }
        }
    }

    public void UpdateSpawnablesList()
    {
        // Only the level is read fresh; difficulty stays as cached in Start or OnEnable.
        CurrentLevel = SettingLogic.Instance.Data.CurrentLevel;
        PossibleSpawnables.Clear();
        if (DifficultyLevel < DifficultyLevelArray[DifficultyLevel].IndividualLevelRatios.Length && DifficultyLevelArray[DifficultyLevel].IndividualLevelRatios != null)
        {
            for (int i = 0; i < DifficultyLevelArray[DifficultyLevel].IndividualLevelRatios.Length; i++)
            {
                if (DifficultyLevelArray[DifficultyLevel].IndividualLevelRatios[CurrentLevel].SpawnableBallsRatio[i] > 0)
                {
                    // Example: ratios 3 and 1 give the list 0, 0, 0, 1, so ball 0 spawns three
                    // times in four.
                    for (int j = 0; j < DifficultyLevelArray[DifficultyLevel].IndividualLevelRatios[CurrentLevel].SpawnableBallsRatio[i]; j++)
                    {
                        PossibleSpawnables.Add(i);
                    }
                }
            }
        }
    }
}
