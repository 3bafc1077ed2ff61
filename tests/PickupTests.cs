/*
 * Checks what each pickup does once placed on the board, and how long it lasts, through zones,
 * gravity, price and spawn rate. Also covers the tappable money coin and the one-time tutorial
 * panels. Tests mostly place a pickup with Pickup, advance time with Play, and then read the
 * shared Data fields, the scene objects and the captured Output log.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The pickups, the money coin and the tutorials.
public class PickupTests : GameTest
{
    [Fact]
    public void PickupsAppearAtRandomHeightsUnlessTheirIntervalIsZero()
    {
        // Here the timed pickup spawners run on their own; the other tests place pickups by
        // calling Pickup directly.
        NewGame(pickups: true);
        var seen = new HashSet<string>();
        for (int second = 0; second < 62; second++)
        {
            Play("1");
            // Any spawner holding a child has dropped a pickup. Only its first drop is checked,
            // and that drop's height must lie within ±3.6.
            foreach (var spawner in Object.FindObjectsOfType<PowerupSpawner>().Where(s => s.transform.childCount > 0))
            {
                if (seen.Add(spawner.name)) Assert.InRange(spawner.transform.GetChild(0).localPosition.y, -3.6f, 3.6f);
            }
        }
        // Across 62 s, eight distinct spawners drop something. The magnet-up spawner, whose
        // interval is zero, never does.
        Assert.Equal(8, seen.Count);
        Assert.DoesNotContain("MagnetUpPickupSpawner", seen);
    }

    [Fact]
    public void BlackHoleEatsFiveBallsAndKeepsItsChargeSaved()
    {
        NewGame();
        Pickup("BlackHolePickupSpawner");
        Play("0.5");
        var hole = GameObject.Find("BlackHoleTrigger").transform;
        // The hole lands inside a fixed lower-right box, and the counter of balls it may still eat
        // starts at 5.
        Assert.InRange(hole.position.x, 6.23f, 9.44f);
        Assert.InRange(hole.position.y, -9.95f, -7.17f);
        Assert.Equal(5, Data.BlackholeCounter);
        Assert.Contains("Sound: black hole", Output.ToString());
        // A ball put 1.5 units left of the hole is swallowed, and it earns nothing.
        var ball = Ball(3, hole.position.x - 1.5f, hole.position.y);
        Play("0.1");
        Assert.False(ball.activeInHierarchy);
        Assert.Equal(0, Data.Money);
        Relaunch();
        // After relaunch the counter reads 4, so the eaten ball was counted and saved.
        Assert.Equal(4, Data.BlackholeCounter);
        Play("ResumeButton", "1");
        hole = GameObject.Find("BlackHoleTrigger").transform;
        Assert.InRange(hole.position.x, 6.23f, 9.44f);
        // The remaining charge is used up. Once the counter hits 0 the hole is parked at x 999,
        // off the board.
        var balls = Enumerable.Range(0, 5).Select(i => Ball(0, hole.position.x - 1.5f, hole.position.y)).ToList();
        Play("0.1");
        Assert.All(balls, eaten => Assert.False(eaten.activeInHierarchy));
        Assert.Equal(999, hole.position.x);
        Assert.Equal(0, Data.BlackholeCounter);
    }

    [Fact]
    public void BouncyZoneGivesTheMaterialForItsTime()
    {
        NewGame();
        Pickup("BouncyPickupSpawner");
        Play("0.5");
        Assert.True(Shown("BouncyTrigger"));
        Assert.True(Shown("BouncyIcon"));
        Assert.Contains("Sound: bouncy", Output.ToString());
        var ball = Ball(1, 0, -5);
        // A ball inside the zone takes the "bouncy" physics material. At about 10.6 s after pickup
        // the loading ring is roughly a third full.
        Play("0.1", "10");
        Assert.Equal("bouncy", ball.GetComponent<Rigidbody2D>().sharedMaterial.name);
        Assert.InRange(Find<Image>("BouncyLoading").fillAmount, 0.25f, 0.35f);
        // A second pickup renews the zone: it is still up 10.5 s later, and gone with its icon 5 s
        // after that.
        Pickup("BouncyPickupSpawner");
        Play("0.5", "10");
        Assert.True(Shown("BouncyTrigger"));
        Play("5");
        Assert.False(Shown("BouncyTrigger"));
        Assert.False(Shown("BouncyIcon"));
    }

    [Fact]
    public void MagnetFieldTurnsGravityWhileABallIsIn()
    {
        NewGame();
        Pickup("MagnetDownPickupSpawner");
        Play("0.5");
        Assert.True(Shown("MagneticFieldDown"));
        Assert.False(Shown("MagneticFieldUp"));
        Assert.Contains("Sound: magnet", Output.ToString());
        var ball = Ball(1, -3, -5);
        Play("0.1");
        // Base gravity is (1, 0). A ball inside the down field adds -1 on y, and moving the ball
        // out restores the base.
        Assert.Equal(new Vector2(1, -1), Physics2D.gravity);
        ball.transform.position = new Vector3(-3, 5, 0);
        Play("0.1");
        Assert.Equal(new Vector2(1, 0), Physics2D.gravity);
        // The up field replaces the down one rather than stacking, and it expires within 10 s.
        Pickup("MagnetUpPickupSpawner");
        Play("0.5");
        Assert.True(Shown("MagneticFieldUp"));
        Assert.False(Shown("MagneticFieldDown"));
        Play("10");
        Assert.False(Shown("MagneticFieldUp"));
    }

    [Fact]
    public void PriceMultiplierLastsItsTimeAndANewGameResetsIt()
    {
        NewGame();
        Pickup("PriceMultiplier3PickupSpawner");
        Play("0.5");
        Assert.Equal(3, Data.PriceMultiplier);
        Assert.True(Shown("PriceMultiplier x3"));
        Assert.Contains("Sound: price multiplier up", Output.ToString());
        // An id-0 ball at level 0 earns 1, so the x3 multiplier pays 3. After 1 s the ring is
        // still over 90 % full.
        Ball(0, 7.99f, -1);
        Play("0.5");
        Assert.Equal(3, Data.Money);
        Assert.InRange(Find<Image>("PriceMultiplierLoading").fillAmount, 0.9f, 0.97f);
        // By 15.5 s the effect has ended: the multiplier is back to 1, its label is hidden and the
        // ring is empty.
        Play("14.5");
        Assert.Equal(1, Data.PriceMultiplier);
        Assert.False(Shown("PriceMultiplier x3"));
        Assert.Equal(0, Find<Image>("PriceMultiplierLoading").fillAmount);
        Pickup("PriceMultiplier0PickupSpawner");
        Play("0.5");
        Assert.Equal(0, Data.PriceMultiplier);
        // An x0 pickup zeroes the price, but starting a new game resets the multiplier to 1 and
        // hides its label.
        Play("SwitchToMainMenu", "1", "OpenGameDifficultyPanel", "NewEasyGame", "1");
        Assert.Equal(1, Data.PriceMultiplier);
        Assert.False(Shown("PriceMultiplier x0"));
    }

    [Fact]
    public void SpawnRatePickupSetsTheGapThatSpawningUses()
    {
        NewGame();
        Pickup("SpawnRate-2PickupSpawner");
        // Two -2 pickups take the easy default of 7 down to 3, and the meter sprite follows.
        Pickup("SpawnRate-2PickupSpawner", 7.98f);
        Play("0.5");
        Assert.Equal(3, Data.SpawnRateMaxTime);
        Assert.Equal("spawn gap 3", Find<Image>("SpawnRateMeter").sprite.name);
        var spawner = GameObject.Find("BallSpawner").transform;
        var balls = new HashSet<Transform>();
        float last = 0, longest = 0;
        // Each ball not seen before marks a spawn. The longest gap between spawns over 30 s must
        // stay near the 3 s limit.
        for (float time = 0; time < 30; time += 0.1f)
        {
            Play("0.1");
            for (int i = 0; i < spawner.childCount; i++)
            {
                if (!balls.Add(spawner.GetChild(i))) continue;
                if (last > 0) longest = System.Math.Max(longest, time - last);
                last = time;
            }
        }
        Assert.InRange(longest, 0.1f, 3.2f);
    }

    [Fact]
    public void SpawnRateStaysWithin3And11()
    {
        NewGame("NewHardGame");
        // On hard, +2 lands on the ceiling of 11. From the floor of 3, -2 leaves it at 3.
        Pickup("SpawnRate+2PickupSpawner");
        Play("0.5");
        Assert.Equal(11, Data.SpawnRateMaxTime);
        Data.SpawnRateMaxTime = 3;
        Pickup("SpawnRate-2PickupSpawner");
        Play("0.5");
        Assert.Equal(3, Data.SpawnRateMaxTime);
    }

    [Fact]
    public void MoneyCoinPaysWhenTappedAndHidesWhenNot()
    {
        NewGame();
        var coin = GameObject.Find("MoneyCoin").transform;
        // At 38 s the coin is parked at x 9999. Tapping it only logs that nothing is on screen and
        // pays nothing.
        Play("38");
        double money = Data.Money;
        Play("MoneyCoin");
        Assert.Equal(9999f, coin.localPosition.x);
        Assert.Contains("Nothing named MoneyCoin on screen", Output.ToString());
        Assert.Equal(money, Data.Money);
        Play("2");
        // By 40 s it is on screen with its timer ring mostly full. A tap pays the current level
        // plus 1, refreshes the display and parks the coin again.
        Assert.InRange(coin.localPosition.x, -280f, 280f);
        Assert.InRange(Find<Image>("CircleLoading").fillAmount, 0.7f, 0.99f);
        money = Data.Money;
        Play("MoneyCoin");
        Assert.Equal(money + Data.CurrentLevel + 1, Data.Money);
        Assert.Equal(StringFormatting.FormatMoney(Data.Money), Find<Text>("MoneyDisplay").text);
        Assert.Contains("Sound: money coin", Output.ToString());
        Assert.Equal(9999f, coin.localPosition.x);
        // The test waits up to 41 s for the next appearance. An untapped coin is parked again
        // within 5.1 s.
        for (int second = 0; second < 41 && coin.localPosition.x > 9990; second++) Play("1");
        Assert.InRange(coin.localPosition.x, -280f, 280f);
        Play("5.1");
        Assert.Equal(9999f, coin.localPosition.x);
    }

    [Fact]
    public void EachTutorialShowsOnceAndPauses()
    {
        NewGame(tutorials: true);
        // Tutorial 8 appears by 3 s and freezes time, and its flag is recorded in the shown array.
        Play("3");
        Assert.True(Shown("TutorialPanel8"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Data.ShownTutorialsArray[8]);
        Play("SimplyTurnOffObject", "0.5");
        // Touching a bouncy pickup at this spot triggers tutorial 1. Closing it restores normal
        // time.
        Pickup("BouncyPickupSpawner", -0.2f, -1);
        Play("1");
        Assert.True(Shown("TutorialPanel1"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Data.ShownTutorialsArray[1]);
        Play("SimplyTurnOffObject", "0.5");
        Assert.False(Shown("TutorialPanel1"));
        Assert.Equal(1, Time.timeScale);
        // A second bouncy pickup shows no tutorial, because both flags are already set.
        Pickup("BouncyPickupSpawner", -0.2f, -1);
        Play("8");
        Assert.False(Shown("TutorialPanel1"));
        Assert.False(Shown("TutorialPanel8"));
        Assert.Equal(1, Time.timeScale);
    }
}
