/*
 * Spawns a powerup ball as a child of this object at a random height, on a random timer. The
 * timer's upper bound comes from a table indexed first by difficulty and then by current level.
 * The first spawn comes within 0 to 60 seconds of start or enable; later waits are drawn from 0 up
 * to the table value.
 */
using UnityEngine;

public class PowerupSpawner : MonoBehaviour
{
    public GameObject PowerupBall;

    [System.Serializable] 
    public class PowerupSpawnIntervals
    {
        public float[] Intervals;
    }
    [Space(5)]
    [Header("Powerup spawn max interval for each difficulty, 0=Don't spawn")]
    public PowerupSpawnIntervals[] SpawnIntervals;

    private float Timer;
    private int DifficultyID;

    // Start is called before the first frame update
    void Start()
    {
        Timer = Random.Range(0f, 60f);
        DifficultyID = SettingLogic.Instance.Data.SelectedDificulty.DifficultyID;

    }

    private void OnEnable()
    {
        Timer = Random.Range(0f, 60f);
        DifficultyID = SettingLogic.Instance.Data.SelectedDificulty.DifficultyID;
    }

    // Update is called once per frame
    void Update()
    {
        Timer -= Time.deltaTime;
        if(Timer < 0f && PowerupBall != null)
        {
            SpawnPowerup();
        }
    }

    void SpawnPowerup()
    {
        // A table value of 0 or less skips the spawn and leaves the timer negative, so this check
        // repeats every frame.
        if (SpawnIntervals != null && SpawnIntervals[DifficultyID].Intervals[SettingLogic.Instance.Data.CurrentLevel] > 0f)
        {
            Timer = Random.Range(0f, SpawnIntervals[DifficultyID].Intervals[SettingLogic.Instance.Data.CurrentLevel]);
            GameObject ball = Instantiate(PowerupBall, transform);
            ball.transform.localPosition = new Vector3(0, Random.Range(3.5f, -3.5f), 0);
        }
    }
}
