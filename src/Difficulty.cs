/*
 * Starts a new game at one of three difficulty levels, picked by index 0, 1 or 2 from the
 * inspector-set DifficultyLevels array. Each starter writes to the shared SettingLogic data in a
 * fixed order: it resets progress and money, copies the level's spawn rate, price multiplier,
 * rotation speed, starting costs and cooldown, and sets the starting upgrade levels. After each
 * group it refreshes the Upgrades displays on the Canvas. It then saves, switches to gameplay and
 * restarts the score timer and spawn-rate meter. The three starters differ only in the index.
 * Resetballs destroys every object tagged Ball or Powerup.
 */
using UnityEngine;


public class Difficulty : MonoBehaviour {

    /// <summary>
    /// Must hold at least three entries, because the starters index 0, 1 and 2 directly and a
    /// shorter array throws IndexOutOfRangeException.
    /// </summary>
    public DifficultyLevel[] DifficultyLevels;



    public void NewEasyGame() {
        // Index into DifficultyLevels; every per-difficulty value below is read from that one
        // entry.
        int DifficultySelecter = 0;

        // BlackHole, Bouncy and Magnet objects destroy themselves when enabled while
        // ShouldResetBalls is true.
        SettingLogic.Instance.Data.IsThisNewGame = true;
        SettingLogic.Instance.Data.ShouldResetPriceMultiplier = true;
        SettingLogic.Instance.Data.ShouldResetBalls = true;
        SettingLogic.Instance.Data.ScoreTime = 0;
        SettingLogic.Instance.Data.CurrentLevel = 0;
        // BlackHoleBehaviour.Start places the hole only when this saved count is positive, so zero
        // keeps it away for the new game.
        SettingLogic.Instance.Data.BlackholeCounter = 0;
        // With CurrentLevel and LevelUpBallCount both 0, LevelManager shows an empty bar whose
        // maximum is LevelRequirements[0] of the chosen level.
        SettingLogic.Instance.Data.LevelUpBallCount = 0;
        SettingLogic.Instance.Data.Money = 0;



        // The whole entry is stored, not just its values, so LevelManager can read
        // LevelRequirements from it later.
        SettingLogic.Instance.Data.SelectedDificulty = DifficultyLevels[DifficultySelecter];
        SettingLogic.Instance.Data.SpawnRateMaxTime = DifficultyLevels[DifficultySelecter].SpawnRate;
        SettingLogic.Instance.Data.PriceMultiplier = DifficultyLevels[DifficultySelecter].PriceMultiplier;
        SettingLogic.Instance.Data.RotationSpeed = DifficultyLevels[DifficultySelecter].RotationSpeed;

        // Canvas is found by name once and reused for its Upgrades and SwitchingBetweenScenes
        // components. If no object has that name, the first GetComponent call throws
        // NullReferenceException.
        GameObject Canvas = GameObject.Find("Canvas");
        // Money is already 0 at this point, so the display shows the reset amount.
        Canvas.GetComponent<Upgrades>().UpdateMoneyDisplay();

        // Starting levels: the two BallPusher stats, RotationSpeed and Branch1 start at 1; Branch2
        // to Branch4 start at 0.
        SettingLogic.Instance.Data.BallPusherSizeLevel = 1;
        SettingLogic.Instance.Data.RotationSpeedLevel = 1;
        SettingLogic.Instance.Data.BallPusherCooldownLevel = 1;
        SettingLogic.Instance.Data.Branch1Level = 1;
        SettingLogic.Instance.Data.Branch2Level = 0;
        SettingLogic.Instance.Data.Branch3Level = 0;
        SettingLogic.Instance.Data.Branch4Level = 0;
        Canvas.GetComponent<Upgrades>().UpdateUpgradeLevelsDisplay();

        // Starting costs come straight from the chosen entry.
        SettingLogic.Instance.Data.BallPusherSizeCost = DifficultyLevels[DifficultySelecter].BallPusherSizeCost;
        SettingLogic.Instance.Data.RotationSpeedCost = DifficultyLevels[DifficultySelecter].RotationSpeedCost;
        SettingLogic.Instance.Data.BallPusherCooldownCost = DifficultyLevels[DifficultySelecter].BallPusherCooldownCost;

        SettingLogic.Instance.Data.Branch1Cost = DifficultyLevels[DifficultySelecter].Branch1Cost;
        SettingLogic.Instance.Data.Branch2Cost = DifficultyLevels[DifficultySelecter].Branch2Cost;
        SettingLogic.Instance.Data.Branch3Cost = DifficultyLevels[DifficultySelecter].Branch3Cost;
        SettingLogic.Instance.Data.Branch4Cost = DifficultyLevels[DifficultySelecter].Branch4Cost;
        Canvas.GetComponent<Upgrades>().UpdateUpgradeCostDisplay();

        SettingLogic.Instance.Data.BallPusherCooldown = DifficultyLevels[DifficultySelecter].BallPusherCooldown;


        // Persists everything written above before the scene switch.
        SettingLogic.Instance.Save();
        Canvas.GetComponent<SwitchingBetweenScenes>().SwitchToGamePlay();
        // The money display is refreshed again after SwitchToGamePlay has run. Then this
        // GameObject's ScoreTime restarts the timer, and the object named SpawnRateMeter is told
        // to update last, after all new values are written and saved.
        Canvas.GetComponent<Upgrades>().UpdateMoneyDisplay();
        gameObject.GetComponent<ScoreTime>().InitializeScoreTimer();
        GameObject.Find("SpawnRateMeter").GetComponent<SpawnRateMeter>().UpdateSpawnRateMeter();
    }

    /// <summary>
    /// Identical to NewEasyGame except for index 1. A change to one starter has to be repeated in
    /// the other two to keep them in step.
    /// </summary>
    public void NewNormalGame() {
        int DifficultySelecter = 1;

        SettingLogic.Instance.Data.IsThisNewGame = true;
        SettingLogic.Instance.Data.ShouldResetPriceMultiplier = true;
        SettingLogic.Instance.Data.ShouldResetBalls = true;
        SettingLogic.Instance.Data.ScoreTime = 0;
        SettingLogic.Instance.Data.CurrentLevel = 0;
        SettingLogic.Instance.Data.BlackholeCounter = 0;
        SettingLogic.Instance.Data.LevelUpBallCount = 0;
        SettingLogic.Instance.Data.Money = 0;

        SettingLogic.Instance.Data.SelectedDificulty = DifficultyLevels[DifficultySelecter];
        SettingLogic.Instance.Data.SpawnRateMaxTime = DifficultyLevels[DifficultySelecter].SpawnRate;
        SettingLogic.Instance.Data.PriceMultiplier = DifficultyLevels[DifficultySelecter].PriceMultiplier;
        SettingLogic.Instance.Data.RotationSpeed = DifficultyLevels[DifficultySelecter].RotationSpeed;

        GameObject Canvas = GameObject.Find("Canvas");
        Canvas.GetComponent<Upgrades>().UpdateMoneyDisplay();

        SettingLogic.Instance.Data.BallPusherSizeLevel = 1;
        SettingLogic.Instance.Data.RotationSpeedLevel = 1;
        SettingLogic.Instance.Data.BallPusherCooldownLevel = 1;
        SettingLogic.Instance.Data.Branch1Level = 1;
        SettingLogic.Instance.Data.Branch2Level = 0;
        SettingLogic.Instance.Data.Branch3Level = 0;
        SettingLogic.Instance.Data.Branch4Level = 0;
        Canvas.GetComponent<Upgrades>().UpdateUpgradeLevelsDisplay();

        SettingLogic.Instance.Data.BallPusherSizeCost = DifficultyLevels[DifficultySelecter].BallPusherSizeCost;
        SettingLogic.Instance.Data.RotationSpeedCost = DifficultyLevels[DifficultySelecter].RotationSpeedCost;
        SettingLogic.Instance.Data.BallPusherCooldownCost = DifficultyLevels[DifficultySelecter].BallPusherCooldownCost;

        SettingLogic.Instance.Data.Branch1Cost = DifficultyLevels[DifficultySelecter].Branch1Cost;
        SettingLogic.Instance.Data.Branch2Cost = DifficultyLevels[DifficultySelecter].Branch2Cost;
        SettingLogic.Instance.Data.Branch3Cost = DifficultyLevels[DifficultySelecter].Branch3Cost;
        SettingLogic.Instance.Data.Branch4Cost = DifficultyLevels[DifficultySelecter].Branch4Cost;
        Canvas.GetComponent<Upgrades>().UpdateUpgradeCostDisplay();

        SettingLogic.Instance.Data.BallPusherCooldown = DifficultyLevels[DifficultySelecter].BallPusherCooldown;


        SettingLogic.Instance.Save();
        Canvas.GetComponent<SwitchingBetweenScenes>().SwitchToGamePlay();
        Canvas.GetComponent<Upgrades>().UpdateMoneyDisplay();
        gameObject.GetComponent<ScoreTime>().InitializeScoreTimer();
        GameObject.Find("SpawnRateMeter").GetComponent<SpawnRateMeter>().UpdateSpawnRateMeter();
    }

    /// <summary>
    /// Identical to NewEasyGame except for index 2.
    /// </summary>
    public void NewHardGame() {
        int DifficultySelecter = 2;

        SettingLogic.Instance.Data.IsThisNewGame = true;
        SettingLogic.Instance.Data.ShouldResetPriceMultiplier = true;
        SettingLogic.Instance.Data.ShouldResetBalls = true;
        SettingLogic.Instance.Data.ScoreTime = 0;
        SettingLogic.Instance.Data.CurrentLevel = 0;
        SettingLogic.Instance.Data.BlackholeCounter = 0;
        SettingLogic.Instance.Data.LevelUpBallCount = 0;
        SettingLogic.Instance.Data.Money = 0;



        SettingLogic.Instance.Data.SelectedDificulty = DifficultyLevels[DifficultySelecter];
        SettingLogic.Instance.Data.SpawnRateMaxTime = DifficultyLevels[DifficultySelecter].SpawnRate;
        SettingLogic.Instance.Data.PriceMultiplier = DifficultyLevels[DifficultySelecter].PriceMultiplier;
        SettingLogic.Instance.Data.RotationSpeed = DifficultyLevels[DifficultySelecter].RotationSpeed;

        GameObject Canvas = GameObject.Find("Canvas");
        Canvas.GetComponent<Upgrades>().UpdateMoneyDisplay();

        SettingLogic.Instance.Data.BallPusherSizeLevel = 1;
        SettingLogic.Instance.Data.RotationSpeedLevel = 1;
        SettingLogic.Instance.Data.BallPusherCooldownLevel = 1;
        SettingLogic.Instance.Data.Branch1Level = 1;
        SettingLogic.Instance.Data.Branch2Level = 0;
        SettingLogic.Instance.Data.Branch3Level = 0;
        SettingLogic.Instance.Data.Branch4Level = 0;
        Canvas.GetComponent<Upgrades>().UpdateUpgradeLevelsDisplay();

        SettingLogic.Instance.Data.BallPusherSizeCost = DifficultyLevels[DifficultySelecter].BallPusherSizeCost;
        SettingLogic.Instance.Data.RotationSpeedCost = DifficultyLevels[DifficultySelecter].RotationSpeedCost;
        SettingLogic.Instance.Data.BallPusherCooldownCost = DifficultyLevels[DifficultySelecter].BallPusherCooldownCost;

        SettingLogic.Instance.Data.Branch1Cost = DifficultyLevels[DifficultySelecter].Branch1Cost;
        SettingLogic.Instance.Data.Branch2Cost = DifficultyLevels[DifficultySelecter].Branch2Cost;
        SettingLogic.Instance.Data.Branch3Cost = DifficultyLevels[DifficultySelecter].Branch3Cost;
        SettingLogic.Instance.Data.Branch4Cost = DifficultyLevels[DifficultySelecter].Branch4Cost;
        Canvas.GetComponent<Upgrades>().UpdateUpgradeCostDisplay();

        SettingLogic.Instance.Data.BallPusherCooldown = DifficultyLevels[DifficultySelecter].BallPusherCooldown;


        SettingLogic.Instance.Save();
        Canvas.GetComponent<SwitchingBetweenScenes>().SwitchToGamePlay();
        Canvas.GetComponent<Upgrades>().UpdateMoneyDisplay();
        gameObject.GetComponent<ScoreTime>().InitializeScoreTimer();
        GameObject.Find("SpawnRateMeter").GetComponent<SpawnRateMeter>().UpdateSpawnRateMeter();
    }

    /// <summary>
    /// Only zeroes ScoreTime, saves and restarts the timer; levels, money, upgrades, costs and the
    /// chosen difficulty are kept.
    /// </summary>
    public void New10of10Game() {

        SettingLogic.Instance.Data.ScoreTime = 0;
        SettingLogic.Instance.Save();
        gameObject.GetComponent<ScoreTime>().InitializeScoreTimer();
    }

    /// <summary>
    /// Static, so callers need no Difficulty instance. Unity's Destroy takes effect at the end of
    /// the frame, so the found objects still exist until then.
    /// </summary>
    public static void Resetballs() {
        GameObject[] allBalls = GameObject.FindGameObjectsWithTag("Ball");
        foreach(GameObject ball in allBalls) {
            Destroy(ball);
        }
        GameObject[] allPowerups = GameObject.FindGameObjectsWithTag("Powerup");
        foreach (GameObject powerup in allPowerups) {
            Destroy(powerup);
        }
    }


 

    /// <summary>
    /// Serializable so Unity can show and store these fields for the DifficultyLevels array in the
    /// inspector.
    /// </summary>
    [System.Serializable]
    public class DifficultyLevel {
        public int DifficultyID;
        /// <summary>
        /// Copied into SpawnRateMaxTime by each starter.
        /// </summary>
        public int SpawnRate;
        public int PriceMultiplier;
        public float RotationSpeed;
        public double BallPusherSizeCost;
        public double RotationSpeedCost;
        public double BallPusherCooldownCost;
        public double Branch1Cost;
        public double Branch2Cost;
        public double Branch3Cost;
        public double Branch4Cost;
        /// <summary>
        /// The CostIncrease fields are not read anywhere in this class.
        /// </summary>
        public double BallPusherSizeCostIncrease;
        public double RotationSpeedCostIncrease;
        public double BallPusherCooldownCostIncrease;
        public double Branch1CostIncrease;
        public double Branch2CostIncrease;
        public double Branch3CostIncrease;
        public double Branch4CostIncrease;
        /// <summary>
        /// LevelManager indexes this array by CurrentLevel to set the slider maximum, so it needs
        /// an entry for each level the game can reach.
        /// </summary>
        public int[] LevelRequirements;
        /// <summary>
        /// Each starter copies this into the save data's BallPusherCooldown.
        /// </summary>
        public float BallPusherCooldown;

    }
}
