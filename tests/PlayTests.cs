/*
 * Covers a run from spawning through scoring, level-ups and victory, then the rate prompt, the
 * upgrade shop and the board's moving parts. Score and Win are shortcuts that drop a ball into the
 * scoring area to trigger money, level and victory logic without playing it out. Results are read
 * from the shared Data fields, the scene objects and the captured Output.
 */
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Balls, scoring, levels, victory, upgrades and the machines on the board.
public class PlayTests : GameTest
{
    // A ball leaving at the lower right, which refreshes the money and the upgrades.
    static void Score(int id = 0)
    {
        // The ball ID sets which level it counts toward. The half second lets the scoring area
        // register the ball and the UI refresh.
        Ball(id, 7.99f, -1);
        Play("0.5");
    }

    static void Win()
    {
        // Puts the run one ball short of the final level's requirement, so scoring a ball of ID 9
        // completes the game.
        Data.CurrentLevel = 9;
        Data.LevelUpBallCount = Data.SelectedDificulty.LevelRequirements[9] - 1;
        Score(9);
    }

    [Fact]
    public void BallsSpawnAfterThreeSecondsByTheLevelsRatios()
    {
        NewGame("NewHardGame");
        // No balls exist before 3 s of play. By 8.7 s some have spawned, all with ID 0 at level 0.
        // Hard maps to spawner difficulty 2.
        Play("2.3");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
        Play("0.4", "6");
        var balls = GameObject.FindGameObjectsWithTag("Ball");
        Assert.NotEmpty(balls);
        Assert.All(balls, ball => Assert.Equal(0, ball.GetComponent<BallBehaviour>().BallID));
        Assert.Equal(2, Find<BallSpawner>("BallSpawner").DifficultyLevel);
    }

    [Fact]
    public void BallsScoreAtTheBottomAndLowerRightAndAreLostAbove()
    {
        NewGame("NewNormalGame");
        // Two ID-2 balls score, one at the lower right and one at the bottom, together earning 9.
        // The two ID-3 balls higher up are lost without pay or sound.
        Ball(2, 7.99f, -1);
        Ball(2, 0, -10.6f);
        Ball(3, 7.99f, 1);
        Ball(3, 0, 10.6f);
        Play("0.5");
        Assert.Equal(9, Data.Money);
        Assert.Equal("$9.0", Find<Text>("MoneyDisplay").text);
        Assert.Equal(2, Regex.Matches(Output.ToString(), "Sound: ball scored").Count);
        // Every ball is removed either way, and the earned money survives a relaunch.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
        Relaunch();
        Assert.Equal(9, Data.Money);
    }

    [Fact]
    public void LevelRisesAtTheRequirementWithTheLevelsBalls()
    {
        NewGame();
        // Nine of the level's balls already counted. A ball of the wrong ID (1 at level 0) does
        // not count; the right one raises the level and resets the count to 0.
        Data.LevelUpBallCount = 9;
        Score(1);
        Assert.Equal(0, Data.CurrentLevel);
        Score(0);
        Assert.Equal(1, Data.CurrentLevel);
        Assert.Equal(0, Data.LevelUpBallCount);
        Assert.Equal(1, Find<BallSpawner>("BallSpawner").CurrentLevel);
        Assert.True(Shown("LevelUpPanel1"));
        // The new level lengthens the slider to 12 and recolours its fill from SliderColors at the
        // new level index.
        Assert.Equal(12, Find<Slider>("ColorSlider").maxValue);
        Assert.Equal(Find<LevelManager>("ColorSlider").SliderColors[1], Find<Image>("SliderFill").color);
        Assert.Contains("Sound: level up", Output.ToString());
    }

    [Fact]
    public void VictoryShowsTheTimeAndReportsIt()
    {
        NewGame();
        Play("2");
        Win();
        Assert.True(Shown("VictoryPanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Congratulations! You finished all levels on Easy difficulty!", Find<Text>("DifficultyText").text);
        // Play time is about 2 s plus setup and scoring, floored to 3 on the clock. The best time
        // is stored at index 0 (Easy) and the run clock resets to 0.
        Assert.Equal("Your time: 00:00:03", Find<Text>("YourScoreText").text);
        Assert.True(Shown("NewPersonalBest"));
        Assert.InRange(Data.BestScore[0], 3.1f, 3.6f);
        Assert.Equal(0, Data.ScoreTime);
        Assert.Contains("Sound: victory", Output.ToString());
        Social.ShowLeaderboardUI();
        // The leaderboard entry is the best time in milliseconds: seconds × 1000 cast to long.
        Assert.Matches("Leaderboard LEADERBOARD_ID_EASY: .*" + (long)(Data.BestScore[0] * 1000), Output.ToString());
        Play("0.2");
        // With time frozen at 0, the cup and the loading ring still move, so these use unscaled
        // time.
        Assert.NotEqual(220, GameObject.Find("VictoryCup").transform.localPosition.y);
        Assert.NotEqual(0, GameObject.Find("VictoryLoading").transform.eulerAngles.z);
    }

    [Fact]
    public void BestTimeIsTheFirstOrALowerOne()
    {
        NewGame();
        var scenes = Find<SwitchingBetweenScenes>("Canvas");
        // The first finished run is always a best. A later run replaces it only when lower: 80
        // beats 100, 90 does not.
        Data.ScoreTime = 100;
        scenes.OpenVictoryPanel();
        Assert.True(Shown("NewPersonalBest"));
        // Opening and closing the rate panel ends each run before the next one is staged.
        Play("OpenRateAppPanel", "CloseRateAppPanel");
        Data.ScoreTime = 80;
        scenes.OpenVictoryPanel();
        Assert.Equal(80, Data.BestScore[0]);
        GameObject.Find("NewPersonalBest").SetActive(false);
        Play("OpenRateAppPanel", "CloseRateAppPanel");
        Data.ScoreTime = 90;
        scenes.OpenVictoryPanel();
        Assert.False(Shown("NewPersonalBest"));
        Assert.Equal(80, Data.BestScore[0]);
        // 80 s shows as 00:01:20.
        Assert.Equal("Your personal best: 00:01:20", Find<Text>("BestScoreText").text);
        // The panel shown again after the run was counted keeps the best.
        GameObject.Find("VictoryPanel").SetActive(false);
        scenes.OpenVictoryPanel();
        Assert.Equal(80, Data.BestScore[0]);
    }

    [Fact]
    public void AfterVictoryTheRatePanelAndTheStorePage()
    {
        NewGame();
        Play("2");
        Win();
        Play("OpenRateAppPanel");
        Assert.True(Shown("RateAppPanel"));
        Assert.False(Shown("VictoryPanel"));
        Assert.Equal(1, Data.GamesCompleted);
        Assert.Equal(0, Data.ScoreTime);
        // Rating opens the store page, sets AppWasRated and returns to the menu. Resume stays
        // disabled across relaunch because the finished run can't be resumed.
        Play("RateTheApp");
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=welvabex.colorgame", Output.ToString());
        Assert.True(Data.AppWasRated);
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("GameplayUI"));
        Assert.False(Shown("RateAppPanel"));
        Assert.False(Find<Button>("ResumeButton").interactable);
        Relaunch();
        Assert.False(Find<Button>("ResumeButton").interactable);
    }

    [Fact]
    public void RatePanelEveryThirdGameUntilRated()
    {
        NewGame();
        var scenes = Find<SwitchingBetweenScenes>("Canvas");
        // Each case sets games completed before the win and whether the app was rated. The panel
        // asks at 3 and 30 but not at 1 or 33, and never once rated. The count rises by 1 either
        // way.
        foreach (var (games, rated, asks) in new[] { (1, false, false), (3, false, true), (30, false, true), (33, false, false), (3, true, false) })
        {
            Data.GamesCompleted = games;
            Data.AppWasRated = rated;
            scenes.OpenVictoryPanel();
            Play("OpenRateAppPanel");
            Assert.Equal(asks, Shown("RateAppPanel"));
            Assert.True(asks || Shown("MainMenu"));
            Assert.Equal(games + 1, Data.GamesCompleted);
            Play("CloseRateAppPanel");
        }
    }

    [Fact]
    public void AnUpgradeTakesItsCostAndRaisesTheNext()
    {
        NewGame();
        // Scoring a level-0 ball adds 1, for 20 in total. Branch 2 costs 15, leaving 5, and the
        // next level costs 22.5.
        Data.Money = 19;
        Score();
        Assert.True(Shown("Branch2Available"));
        Assert.Equal(new Color(1, 1, 1), Find<Text>("Branch2Cost").color);
        Play("UpgradeBranch2");
        Assert.Equal(5, Data.Money);
        Assert.Equal(1, Data.Branch2Level);
        Assert.Equal(22.5, Data.Branch2Cost);
        Assert.Equal("$22.5", Find<Text>("Branch2Cost").text);
        Assert.Equal("1", Find<Text>("Branch2Level").text);
        Assert.Contains("Sound: upgrade", Output.ToString());
        Assert.False(Shown("Branch2Available"));
        Assert.NotEqual(new Color(1, 1, 1), Find<Text>("Branch2Cost").color);
        // The next level is now unaffordable, so a second press changes nothing.
        Play("UpgradeBranch2");
        Assert.Equal(5, Data.Money);
        Assert.Equal(1, Data.Branch2Level);
    }

    [Fact]
    public void PusherSizeStopsAt13BranchesAt35AndCooldownAt1()
    {
        NewGame();
        Data.Money = 1000;
        // Each stat starts one step below its cap. Every upgrade is pressed twice: the first press
        // reaches the cap and the second does nothing.
        Data.BallPusherSizeLevel = 12;
        Data.Branch4Level = 34;
        Data.BallPusherCooldown = 2;
        Score();
        Assert.True(Find<Button>("UpgradeBallPusherSize").enabled);
        Assert.True(Find<Button>("UpgradeBranch4").enabled);
        Assert.True(Find<Button>("UpgradeBallPusherCooldown").enabled);
        Play("UpgradeBallPusherSize", "UpgradeBranch4", "UpgradeBallPusherCooldown", "UpgradeBallPusherSize", "UpgradeBranch4", "UpgradeBallPusherCooldown");
        Assert.Equal(13, Data.BallPusherSizeLevel);
        Assert.Equal(35, Data.Branch4Level);
        Assert.Equal(1, Data.BallPusherCooldown);
        // Capped upgrades disable their buttons, while the uncapped rotation speed stays enabled.
        Assert.False(Find<Button>("UpgradeBallPusherSize").enabled);
        Assert.False(Find<Button>("UpgradeBranch4").enabled);
        Assert.False(Find<Button>("UpgradeBallPusherCooldown").enabled);
        Assert.True(Find<Button>("UpgradeRotationSpeed").enabled);
    }

    [Fact]
    public void RollerTurnsAndItsUpgradesApply()
    {
        NewGame();
        var roller = GameObject.Find("Roller").transform;
        float turned = roller.eulerAngles.z;
        Play("1");
        // The roller turns 6° a second and stops while paused. Show prints its position and angle
        // rounded to whole degrees.
        Assert.Equal(6f, roller.eulerAngles.z - turned, 2);
        Assert.Contains("Sprite Roller: (0.00, -3.00) turned " + roller.eulerAngles.z.ToString("0"), GameScene.Show());
        Play("PauseGame", "1");
        Assert.Equal(6f, roller.eulerAngles.z - turned, 2);
        Data.Money = 100;
        Play("UnPauseGame");
        Score();
        Play("UpgradeRotationSpeed", "UpgradeBranch1");
        turned = roller.eulerAngles.z;
        Play("1");
        // One speed upgrade raises the rate to 6.3° a second, and the branch upgrade moves Branch1
        // to x -0.8.
        Assert.Equal(6.3f, roller.eulerAngles.z - turned, 2);
        Assert.Equal(-0.8f, GameObject.Find("Branch1").transform.localPosition.x, 3);
        // A frame at 60 a second turns it half as far as one at 30.
        turned = roller.eulerAngles.z;
        // The turn is scaled by deltaTime: 6.3° × (1/60) s = 0.105°.
        Time.deltaTime = Engine.Step / 2;
        typeof(RollerBehaviour).GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(roller.GetComponent<RollerBehaviour>(), null);
        Assert.Equal(0.105f, roller.eulerAngles.z - turned, 3);
    }

    [Fact]
    public void PusherShootsWaitsOutTheCooldownAndUpgrades()
    {
        NewGame();
        var pusher = GameObject.Find("Pusher").transform;
        // The second shot during the cooldown is ignored, so only one pusher sound plays. One
        // second in, the pusher is mid-stroke and the ring is about a tenth refilled.
        Play("ShootBallPusher", "1", "ShootBallPusher");
        Assert.InRange(pusher.localPosition.y, 1.8f, 2.3f);
        Assert.False(Find<Button>("ShootBallPusher").interactable);
        Assert.InRange(Find<Image>("ShootBallPusher").fillAmount, 0.05f, 0.15f);
        Assert.Single(Regex.Matches(Output.ToString(), "Sound: pusher"));
        Play("9.5");
        // After 10.5 s it is back at its rest height and ready again.
        Assert.Equal(8.65f, pusher.localPosition.y, 2);
        Assert.True(Find<Button>("ShootBallPusher").interactable);
        Data.Money = 100;
        Score();
        // The size upgrade swaps the pusher sprite object, and the cooldown upgrade lowers 10 s to
        // 9.
        Play("UpgradeBallPusherSize", "UpgradeBallPusherCooldown");
        Assert.True(Shown("PusherSize2"));
        Assert.False(Shown("PusherSize1"));
        Assert.Equal(9, Data.BallPusherCooldown);
        // Leaving mid-stroke and starting a new game returns the pusher to rest with its button
        // ready.
        Play("ShootBallPusher", "1", "SwitchToMainMenu", "1", "OpenGameDifficultyPanel", "NewEasyGame", "1");
        Assert.Equal(8.65f, pusher.localPosition.y, 2);
        Assert.True(Find<Button>("ShootBallPusher").interactable);
    }

    [Fact]
    public void AntiPusherSweepsEveryInterval()
    {
        NewGame();
        var antiPusher = GameObject.Find("AntiPusher").transform;
        // The anti-pusher waits at x 7.5 for about 30 s, sweeps left, and is home at (7.5, 2.5) by
        // 33.5 s.
        Play("29");
        Assert.Equal(7.5f, antiPusher.localPosition.x);
        Play("1.5");
        Assert.InRange(antiPusher.localPosition.x, -7.5f, 5f);
        Play("3");
        Assert.Equal(new Vector3(7.5f, 2.5f, 0), antiPusher.localPosition);
    }
}
