/*
 * Decides each ball's fate by position every frame: leaving above y 10.5, or past x 8 in the upper
 * half, just removes it, while leaving below y -10.5, or past x 8 at or below y 0, collects it. A
 * collected ball pays its difficulty price times the shared price multiplier, saves settings and
 * refreshes the money display and level slider. A collected ball of the current level also
 * advances the level counter, which can level up the game and rebuild every spawner's list, or end
 * the run with victory at level 9.
 */
using UnityEngine;

public class BallBehaviour : MonoBehaviour
{
    
    [Space(5f)]
    [Header("Ball price for each difficulty. 0=easy, 1=normal, 2=hard")]
    public double[] BallPriceArray;
    /// <summary>
    /// Compared with the current level: only balls whose ID equals it count toward levelling up.
    /// </summary>
    public int BallID;

    double BallPrice;
    int DifficultyLevel;
    void Start()
    {
        // Price is fixed when the ball starts; a later difficulty change doesn't reprice balls
        // already present.
        DifficultyLevel = SettingLogic.Instance.Data.SelectedDificulty.DifficultyID;
        BallPrice = BallPriceArray[DifficultyLevel];
    }

    void Update()
    {
        if (transform.position.y > 10.5f)
        {
            Destroy(gameObject);
        }

        if (transform.position.y < -10.5f)
        {

            if (BallID == SettingLogic.Instance.Data.CurrentLevel)
            {
                SettingLogic.Instance.Data.LevelUpBallCount++;
                // Levels 0 to 8 can advance; e.g. with a requirement of 10, the tenth matching
                // ball raises the level and resets the counter to 0.
                if (SettingLogic.Instance.Data.LevelUpBallCount >= SettingLogic.Instance.Data.SelectedDificulty.LevelRequirements[SettingLogic.Instance.Data.CurrentLevel] && SettingLogic.Instance.Data.CurrentLevel < 9)
                {
                	SettingLogic.Instance.Data.CurrentLevel++;
                    SFXManager.PlaySFX(1);
                    SettingLogic.Instance.Data.LevelUpBallCount = 0;

                    // Spawners rebuild their weighted lists so the new level's ball ratios take
                    // effect at once.
                    GameObject[] spawners = GameObject.FindGameObjectsWithTag("Spawner");
                    if (spawners != null)
                    {
                        foreach (var spawner in spawners)
                        {
                            spawner.GetComponent<BallSpawner>().UpdateSpawnablesList();
                        }
                    }
                    if (GameObject.Find("ColorSlider") != null)
                    {
                        GameObject.Find("ColorSlider").GetComponent<LevelManager>().ShowLevelUpPanel();
                    }
                }
                else if (SettingLogic.Instance.Data.CurrentLevel == 9 && SettingLogic.Instance.Data.LevelUpBallCount >= SettingLogic.Instance.Data.SelectedDificulty.LevelRequirements[SettingLogic.Instance.Data.CurrentLevel])
                {
                    // Level 9 is the last: meeting its requirement saves the score, pauses and
                    // opens the victory panel, and the payout below still runs.
                    GameObject canvas = GameObject.Find("Canvas");
                    canvas.GetComponent<ScoreTime>().SaveScore();
                    canvas.GetComponent<PauseManager>().PauseGame();
                    canvas.GetComponent<SwitchingBetweenScenes>().OpenVictoryPanel();
                    //VICTORY!
                }
            }

            SFXManager.PlaySFX(0);
            GameObject upgradesCanvas = GameObject.Find("Canvas");
            // Example: price 2 with multiplier 1.5 adds 3 to the money.
            SettingLogic.Instance.Data.Money += (BallPrice * SettingLogic.Instance.Data.PriceMultiplier);
            // Saving on every collected ball persists money and level progress at once.
            SettingLogic.Instance.Save();
            upgradesCanvas.GetComponent<Upgrades>().UpdateMoneyDisplay();
            
            // Canvas and ColorSlider must exist in the scene here, as these lookups are used
            // without checks.
            GameObject colorSlider = GameObject.Find("ColorSlider");
            colorSlider.GetComponent<LevelManager>().UpdateSlider();
            Destroy(gameObject);
        }

        if (transform.position.x > 8f)
        {
            // Past the right edge, balls above y 0 vanish without pay.
            if (transform.position.y > 0f)
            {
                Destroy(gameObject);
            }
            else
            {
                if (BallID == SettingLogic.Instance.Data.CurrentLevel)
                {
                    SettingLogic.Instance.Data.LevelUpBallCount++;
                }
                // Here the counter only grows for matching balls, but the level-up check runs for
                // a ball of any ID.
                if (SettingLogic.Instance.Data.LevelUpBallCount >= SettingLogic.Instance.Data.SelectedDificulty.LevelRequirements[SettingLogic.Instance.Data.CurrentLevel] && SettingLogic.Instance.Data.CurrentLevel < 9)
                {
                	SettingLogic.Instance.Data.CurrentLevel++;
                    SFXManager.PlaySFX(1);
                    SettingLogic.Instance.Data.LevelUpBallCount = 0;

                    GameObject[] spawners = GameObject.FindGameObjectsWithTag("Spawner");
                    if (spawners != null)
                    {
                        foreach (var spawner in spawners)
                        {
                            spawner.GetComponent<BallSpawner>().UpdateSpawnablesList();
                        }
                    }
                    GameObject.Find("ColorSlider").GetComponent<LevelManager>().ShowLevelUpPanel();
                }
                else if (SettingLogic.Instance.Data.CurrentLevel == 9 && SettingLogic.Instance.Data.LevelUpBallCount >= SettingLogic.Instance.Data.SelectedDificulty.LevelRequirements[SettingLogic.Instance.Data.CurrentLevel])
                {
                    GameObject canvas = GameObject.Find("Canvas");
                    canvas.GetComponent<ScoreTime>().SaveScore();
                    canvas.GetComponent<PauseManager>().PauseGame();
                    canvas.GetComponent<SwitchingBetweenScenes>().OpenVictoryPanel();
                    //VICTORY!
                }

                SFXManager.PlaySFX(0);
                GameObject upgradesCanvas = GameObject.Find("Canvas");
                SettingLogic.Instance.Data.Money += (BallPrice * SettingLogic.Instance.Data.PriceMultiplier);
                SettingLogic.Instance.Save();
                upgradesCanvas.GetComponent<Upgrades>().UpdateMoneyDisplay();
                
                GameObject colorSlider = GameObject.Find("ColorSlider");
                colorSlider.GetComponent<LevelManager>().UpdateSlider();
                Destroy(gameObject);
            }
        }
    }
    void OnEnable()
    {
        // When the reset flag is set, each ball removes itself as soon as it is enabled.
        if (SettingLogic.Instance.Data.ShouldResetBalls)
        {
            Destroy(gameObject);
        }
    }
}
