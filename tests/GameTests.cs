/*
 * Tests that reset the game's static state as on a new install, start it, drive it with scripted
 * actions and check the objects it shows, the values it saves and the lines it writes to the
 * console. The constructor clears preferences, time scale, input, the quit flag and the random
 * seed before Program.Start, so every test begins the same way. Play feeds lines such as
 * "Object:Method", "hold", "release", "wait N" and "mouse X Y" to Program.Play. At, Of and TextOf
 * find shown objects by path, Thrown lists spawned copies, and Hit and Catch force a touch on the
 * player and then run one frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game as a new install does and plays it with the start's actions.</summary>
public class GameTests
{
    /// <summary>
    /// The game's console lines, such as "scene …", "ad: …", "vibrate" and "open …", are captured
    /// here so tests can assert on them.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test.
    /// </summary>
    public GameTests()
    {
        // The console is redirected before Program.Start so that lines written while loading, such
        // as "scene GDPR", are captured.
        Console.SetOut(output);
        // Preferences are cleared before the start so the game writes its first-start defaults.
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Input.fire1 = 0;
        Input.mousePosition = default;
        Host.quit = false;
        // A fixed seed makes the round's random draws repeat from run to run, and the asserted
        // positions and counts depend on that.
        UnityEngine.Random.InitState(7);
        Program.Start();
    }

    static void Play(string actions) => Program.Play(new StringReader(actions));

    /// <summary>An object that the screen shows, by its path in the hierarchy.</summary>
    static GameObject At(string path)
    {
        // The first name is found at the root with GameObject.Find and each later name as a child
        // of the one before. For example, "Canvas/Score/Stars" finds Canvas, then its child Score,
        // then that child's Stars.
        string[] names = path.Split('/');
        Transform found = GameObject.Find(names[0])?.transform;
        for (int i = 1; i < names.Length && found != null; i++)
            found = found.Find(names[i]);
        // An object that is missing or inactive in the hierarchy gives null, so
        // Assert.Null(At(...)) passes for a hidden panel as well as an absent one.
        return found != null && found.gameObject.activeInHierarchy ? found.gameObject : null;
    }

    /// <summary>
    /// If At returns null, the GetComponent call throws a null reference exception and the test
    /// fails there, not at an assertion.
    /// </summary>
    static T Of<T>(string path) where T : class => At(path).GetComponent<T>();

    static string TextOf(string path) => Of<Text>(path).text;

    /// <summary>
    /// Only root objects are searched, and they are matched by the "(Clone)" suffix that
    /// Instantiate adds to copies of a prefab.
    /// </summary>
    static List<GameObject> Thrown(string prefab) => Host.Roots().FindAll(o => o.name == prefab + "(Clone)");

    /// <summary>An obstacle thrown onto the rocket.</summary>
    static void Hit(int laps)
    {
        // The lap count is set before the collision, so the score that game over reads is exactly
        // this number.
        Of<Lap>("Lap").laps = laps;
        // A copy of the sphere's obstacle prefab is placed on the player, and the next frame
        // handles the touch.
        UnityEngine.Object.Instantiate(Of<Mesh>("sphere").meshGameObject, At("Player").transform.position, Quaternion.identity);
        Host.Frame();
    }

    /// <summary>The thrown star of that number is moved onto the rocket.</summary>
    static void Catch(int number)
    {
        // If no thrown star has this number, Find returns null and the next line throws.
        GameObject star = Thrown("Star").Find(o => o.GetComponent<Star>().number == number);
        star.transform.position = At("Player").transform.position;
        Host.Frame();
    }

    [Fact]
    public void FirstStartSavesTheDefaultsOnce()
    {
        Assert.Equal("0", TextOf("Canvas/Score/Stars"));
        Assert.Equal(0, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal("OPEN", PlayerPrefs.GetString("earth"));
        Assert.Equal("earth", PlayerPrefs.GetString("SelectedPlanet"));
        Assert.Equal("OPEN", PlayerPrefs.GetString("rocket"));
        Assert.Equal("rocket", PlayerPrefs.GetString("SelectedRocket"));
        Assert.Equal(1, PlayerPrefs.GetInt("Achieve1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Achieve2"));
        Assert.Equal("ON", PlayerPrefs.GetString("Sound"));
        Assert.NotNull(At("sphere/earth"));
        // These values are changed after the defaults are saved. After the reload they are
        // expected to survive, which shows the defaults are not written a second time.
        PlayerPrefs.SetInt("Stars", 7);
        PlayerPrefs.SetString("SelectedRocket", "rocket2");
        Play("Main Camera:Restart\nwait 0.1");
        Assert.Equal("7", TextOf("Canvas/Score/Stars"));
        Assert.Equal("rocket2", PlayerPrefs.GetString("SelectedRocket"));
    }

    [Fact]
    public void LoadingAsksForGdprConsentOnlyUntilItIsGiven()
    {
        // The first start shows the consent scene and stores consent as 1.
        Assert.Contains("scene GDPR", output.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("result_gdpr"));
        // The captured text is cleared so the next assertions see only the second start's lines.
        output.GetStringBuilder().Clear();
        Program.Start();
        Assert.Contains("scene AppodealDemo", output.ToString());
        Assert.DoesNotContain("scene GDPR", output.ToString());
        Assert.NotNull(At("Main Camera"));
    }

    [Fact]
    public void RoundCirclesFasterWhileHeldScoresLapsAndThrowsAlongTheDrawnRows()
    {
        // Holding for 3.2 s is expected to complete one lap and to raise the flame speed to 1.
        // Releasing lowers it to 0.5.
        Play("Main Camera:TapToStart\nhold\nwait 3.2");
        Assert.Equal(1f, Of<ParticleSystem>("Player/Fire").startSpeed);
        Assert.Equal(1, Of<Lap>("Lap").laps);
        Assert.Equal("1", TextOf("Canvas/Score/Laps"));
        Play("release\nwait 0.1");
        Assert.Equal(0.5f, Of<ParticleSystem>("Player/Fire").startSpeed);
        Vector3 cube = Of<Rigidbody>("Cube(Clone)").velocity, star = Of<Rigidbody>("Star(Clone)").velocity;
        // 2.83 is about 2√2 and 1.41 about √2. The NotEqual shows the cube's velocity is not the
        // star's doubled, so their directions differ.
        Assert.Equal(2.83f, cube.magnitude, 2);
        Assert.Equal(1.41f, star.magnitude, 2);
        Assert.NotEqual(cube, star * 2);
        Assert.Equal(0.1f, Of<Mesh>("sphere").meshGameObject.GetComponent<Cube>().x);
        Assert.NotEqual(0f, At("sphere/earth").transform.eulerAngles.y);
        Play("wait 4");
        // After four more seconds, every cube is expected to stay within 6 units of x = 0.
        Assert.All(Thrown("Cube"), o => Assert.InRange(Math.Abs(o.transform.position.x), 0, 6));
    }

    [Fact]
    public void ObstaclesComeSoonerEveryFiveLapsAndInPairsAfterCirclesAmount()
    {
        Mesh mesh = Of<Mesh>("sphere");
        Assert.Equal(1.9f, mesh.meshAppear, 3);
        // With circlesAmount at 0, obstacles are expected in pairs from the start. The two cubes
        // must have different x values.
        mesh.circlesAmount = 0;
        mesh.meshAppear = 3;
        Play("Main Camera:TapToStart\nhold\nwait 3");
        Assert.Equal(2, Thrown("Cube").Count);
        Assert.NotEqual(Thrown("Cube")[0].GetComponent<Cube>().x, Thrown("Cube")[1].GetComponent<Cube>().x);
        // Laps set to 4 lets a lap finish during the wait. The interval, set to 3, is then
        // expected to be 2.9, which is 0.1 less.
        Of<Lap>("Lap").laps = 4;
        Play("wait 2.4");
        Assert.Equal(2.9f, mesh.meshAppear, 3);
    }

    [Fact]
    public void StarChainGrowsEarnsABonusWaveEveryThirdStarAndRestartsOnABreak()
    {
        Mesh mesh = Of<Mesh>("sphere");
        // A spawn interval of 100 keeps cubes away, and 0.5 for stars means one star appears
        // within each 0.55 s wait.
        mesh.meshAppear = 100;
        mesh.starsAppear = 0.5f;
        Play("Main Camera:TapToStart\nwait 0.55");
        Catch(2);
        Assert.Equal("1X", TextOf("Canvas/Score/Chain"));
        Play("wait 0.55");
        Catch(3);
        Play("wait 0.55");
        Catch(4);
        // Three catches in a row give 3X. The third one adds a bonus wave, bringing the thrown
        // stars to 15.
        Assert.Equal("3X", TextOf("Canvas/Score/Chain"));
        Assert.Equal(15, Thrown("Star").Count);
        HashSet<(float, float)> rows = new HashSet<(float, float)>(Thrown("Star").ConvertAll(o => (o.GetComponent<Star>().x, o.GetComponent<Star>().y)));
        // All 15 stars sit at distinct (x, y) pairs, so no row repeats a position.
        Assert.Equal(15, rows.Count);
        Assert.Contains((0.727f, 1.212f), rows);
        Assert.DoesNotContain("Exception", output.ToString());
        Catch(0);
        // After a fourth catch, the shown star total reads 4 while starsProc stays at 3.
        Assert.Equal(3, Of<Rotate_arround>("Player").starsProc);
        Assert.Equal("4", TextOf("Canvas/Score/Stars"));
        // A gap of 1.1 s with no catch breaks the chain, so the next catch starts again at 1X. A
        // further 1.1 s without a catch hides the chain text.
        Play("wait 1.1");
        Catch(6);
        Assert.Equal("1X", TextOf("Canvas/Score/Chain"));
        Play("wait 1.1");
        Assert.Null(At("Canvas/Score/Chain"));
    }

    [Fact]
    public void GameOverStopsTimeAndSavesTheRoundRaisingTheBestScoreOnlyWhenBeaten()
    {
        Play("Main Camera:TapToStart");
        // The round's star count is set directly. Game over is expected to save it as 4.
        Of<GameOver>("Main Camera").starsAmount = 4;
        Hit(3);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("3", TextOf("Canvas/End/Result"));
        Assert.Equal("BEST SCORE: 3", TextOf("Canvas/End/BestScore"));
        Assert.Equal(4, PlayerPrefs.GetInt("Stars"));
        // Three laps is too few for an interstitial ad.
        Assert.DoesNotContain("ad:", output.ToString());
        Play("Main Camera:Restart\nMain Camera:TapToStart");
        // A later round with 2 laps leaves the best score and HighScore at 3.
        Hit(2);
        Assert.Equal("BEST SCORE: 3", TextOf("Canvas/End/BestScore"));
        Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));
    }

    [Theory]
    [InlineData(10, "", false)]
    [InlineData(11, "", true)]
    [InlineData(11, "PURCHASED", false)]
    public void InterstitialOnlyAfterMoreThanTenLapsAndNeverWithNoAds(int laps, string noAds, bool shown)
    {
        PlayerPrefs.SetString("NO_ADS", noAds);
        Play("Main Camera:TapToStart");
        Hit(laps);
        // The ad appears only above 10 laps, and never when NO_ADS is "PURCHASED".
        Assert.Equal(shown, output.ToString().Contains("ad: interstitial"));
    }

    [Fact]
    public void RestartPlaysAFreshRoundBackLoadsSceneZeroAndExitQuits()
    {
        Play("Main Camera:TapToStart");
        Hit(1);
        Play("Main Camera:Restart\nMain Camera:TapToStart\nhold\nwait 0.5");
        Assert.Null(At("Canvas/End"));
        Assert.Equal("0", TextOf("Canvas/Score/Laps"));
        // The player is expected to move away from y = 2 during the new round's held half-second.
        Assert.NotEqual(2f, At("Player").transform.position.y);
        Play("Main Camera:ButtonsProcessing.Exit\nwait 0.1");
        Assert.Contains("scene loading", output.ToString());
        // After the quit, the Instagram action is expected to write no link.
        Play("Main Camera:GameOver.Exit\nMain Camera:Instagram");
        Assert.True(Host.quit);
        Assert.DoesNotContain("open http", output.ToString());
    }

    [Fact]
    public void AchievementsShowTheirStatesPayOnceAndSkipForMoreStarsThanThePrice()
    {
        Play("Main Camera:Achievements\nwait 0.1");
        // The test treats Achieve values this way: 0 is locked (Blocking), 1 is current (Skip), 2
        // is reached and 3 is skipped.
        Assert.NotNull(At("Canvas/Achievements/Achieve1/Skip"));
        Assert.NotNull(At("Canvas/Achievements/Achieve2/Blocking"));
        Assert.Null(At("Canvas/Menu/Attention"));
        Play("Main Camera:TapToStart");
        // Five laps reaches the first step, so the menu then shows Attention.
        Hit(5);
        Play("Main Camera:Restart\nwait 0.1");
        Assert.NotNull(At("Canvas/Menu/Attention"));
        Play("Main Camera:Achievements\nwait 0.1");
        Assert.Equal("COLLECT", TextOf("Canvas/Achievements/Achieve1/Collect/Text"));
        Assert.Equal("50", TextOf("Canvas/Achievements/Achieve1/Reward"));
        Assert.Equal("200", TextOf("Canvas/Achievements/Achieve2/Skip/Price"));
        // Collecting twice pays 50 only once, and the second collect shows the done image.
        Play("Achieve1:CollectReward\nAchieve1:CollectReward");
        Assert.Equal(50, PlayerPrefs.GetInt("Stars"));
        Assert.NotNull(At("Canvas/Achievements/Achieve1/Collect/Image"));
        PlayerPrefs.SetInt("Stars", 200);
        // Exactly 200 stars, the shown price, does not skip. 201 does skip, leaves 1 star and
        // opens the next step.
        Play("Canvas:Skip");
        Assert.Equal(1, PlayerPrefs.GetInt("Achieve2"));
        PlayerPrefs.SetInt("Stars", 201);
        Play("Canvas:Skip");
        Assert.Equal(3, PlayerPrefs.GetInt("Achieve2"));
        Assert.Equal(1, PlayerPrefs.GetInt("Stars"));
        Assert.NotNull(At("Canvas/Achievements/Achieve3/Skip"));
    }

    [Fact]
    public void AchievementStepsFollowTheirRulesAndRunningTotals()
    {
        Achievements achievements = Of<Achievements>("Canvas");
        // Each step: a round just short of it, then one that reaches it (score, stars each).
        int[,] rounds = { { 4, 0, 5, 0 }, { 0, 9, 0, 10 }, { 49, 0, 2, 0 }, { 0, 74, 0, 2 }, { 19, 0, 20, 0 },
                          { 0, 24, 0, 25 }, { 249, 0, 2, 0 }, { 0, 499, 0, 2 }, { 0, 49, 0, 50 }, { 49, 0, 50, 0 } };
        for (int step = 0; step < 10; step++)
        {
            // The round just short of the goal must leave numberOfAchieve at the step index. The
            // round that reaches it sets this step to 2 and the next one to 1.
            achievements.Achivments(rounds[step, 0], rounds[step, 1]);
            Assert.Equal(step, PlayerPrefs.GetInt("numberOfAchieve"));
            achievements.Achivments(rounds[step, 2], rounds[step, 3]);
            Assert.Equal(2, PlayerPrefs.GetInt("Achieve" + (step + 1)));
            Assert.Equal(1, PlayerPrefs.GetInt("Achieve" + (step + 2)));
        }
        // Totals run across rounds. In the third step, 49 falls short, and adding 2 reaches 51,
        // which is what this key holds.
        Assert.Equal(51, PlayerPrefs.GetInt("Collect50Points"));
        Play("Main Camera:Restart\nwait 0.1\nMain Camera:Achievements\nwait 0.1");
        // Progress shows "done/goal", for example 50/50 for the third step and 500/500 for the
        // eighth.
        Assert.Equal("50/50", TextOf("Canvas/Achievements/Achieve3/Progress"));
        Assert.Equal("500/500", TextOf("Canvas/Achievements/Achieve8/Progress"));
        PlayerPrefs.SetInt("Stars", 1101);
        // With 1101 stars, the eleventh step is skipped and numberOfAchieve becomes 11.
        Play("Canvas:Skip");
        Assert.Equal(3, PlayerPrefs.GetInt("Achieve11"));
        Assert.Equal(11, PlayerPrefs.GetInt("numberOfAchieve"));
        Assert.DoesNotContain("Exception", output.ToString());
    }

    [Fact]
    public void PlanetShopSnapsToAPlanetAndSellsItForFiveHundredStars()
    {
        Play("Main Camera:PlanetShop\nwait 0.1");
        Assert.Equal("SELECTED", TextOf("Canvas/PlanetShop/Select/Text"));
        // The selected planet is shown at scale 1.2.
        Assert.Equal(1.2f, At("Canvas/PlanetShop/Planets/earth").transform.localScale.x, 3);
        // A drag of -300 followed by release is expected to snap the strip to x = -4 after one
        // second, enlarging the moon. Select is hidden because the moon is not owned.
        Play("Planets:OnMouseDown\nmouse -300 0\nPlanets:OnMouseDrag\nPlanets:OnMouseUp\nwait 1");
        Assert.Equal(-4f, At("Canvas/PlanetShop/Planets").transform.position.x);
        Assert.Equal(1.2f, At("Canvas/PlanetShop/Planets/moon").transform.localScale.x, 3);
        Assert.Null(At("Canvas/PlanetShop/Select"));
        PlayerPrefs.SetInt("Stars", 499);
        // 499 stars is one short of the price, so the purchase only vibrates and charges nothing.
        Play("PlanetShop:Buy");
        Assert.Contains("vibrate", output.ToString());
        Assert.Equal(499, PlayerPrefs.GetInt("Stars"));
        PlayerPrefs.SetInt("Stars", 500);
        // 500 stars buys and selects the moon, which then replaces earth on the sphere.
        Play("PlanetShop:Buy");
        Assert.Equal(0, PlayerPrefs.GetInt("Stars"));
        Assert.Equal("OPEN", PlayerPrefs.GetString("moon"));
        Assert.Equal("SELECTED", TextOf("Canvas/PlanetShop/Select/Text"));
        Assert.NotNull(At("sphere/moon"));
        Assert.Null(At("sphere/earth"));
        Play("Main Camera:Restart\nMain Camera:TapToStart");
        // With the moon chosen, the laps text in the next round is gray (0.5, 0.5, 0.5).
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), Of<Text>("Canvas/Score/Laps").color);
    }

    [Fact]
    public void RocketShopSellsARocketForTwoHundredFiftyStarsAndPaintsThePlayers()
    {
        Play("Main Camera:RocketShop\nwait 0.1");
        Assert.Equal("SELECTED", TextOf("Canvas/RocketShop/Select/Text"));
        // A drag of -400 moves to an unowned rocket, whose button reads BUY.
        Play("Rockets:OnMouseDown\nmouse -400 0\nRockets:OnMouseDrag\nwait 0.1");
        Assert.Equal("BUY", TextOf("Canvas/RocketShop/Buy"));
        PlayerPrefs.SetInt("Stars", 249);
        Play("RocketShop:Buy");
        Assert.Contains("vibrate", output.ToString());
        PlayerPrefs.SetInt("Stars", 250);
        Play("RocketShop:Buy");
        Assert.Equal(0, PlayerPrefs.GetInt("Stars"));
        Assert.Equal("rocket2", PlayerPrefs.GetString("SelectedRocket"));
        // Buying copies the colors of the bought rocket's materials 2 and 3 onto the player's same
        // slots.
        Material[] bought = Of<MeshRenderer>("Canvas/RocketShop/Rockets/rocket2").materials;
        Material[] player = Of<MeshRenderer>("Player").materials;
        Assert.Equal(bought[2].color, player[2].color);
        Assert.Equal(bought[3].color, player[3].color);
    }

    [Fact]
    public void RewardedVideoAddsAHundredStarsWhenItFinishes()
    {
        // The finished video adds 100 to the starting total of 0.
        Play("Main Camera:RewardVideo\nwait 0.1");
        Assert.Contains("ad: rewarded video", output.ToString());
        Assert.Equal("100", TextOf("Canvas/Score/Stars"));
    }

    [Fact]
    public void InstagramOpensTheGamesPage()
    {
        Play("Main Camera:Instagram");
        Assert.Contains("open https://www.instagram.com/example_developer/", output.ToString());
    }

    [Fact]
    public void OneMusicObjectOutlivesSceneLoads()
    {
        Play("Main Camera:Restart\nwait 0.1");
        // After a reload there is still exactly one root Music object, and none is left under
        // Canvas.
        Assert.Single(Host.Roots(), o => o.name == "Music");
        Assert.Null(At("Canvas/Music"));
        Music.instance.Play();
        Assert.Contains("sound: Music", output.ToString());
    }

    [Fact]
    public void SlidingPanelMovesBySpeedUntilItsCheckPosition()
    {
        Transform menu = At("Canvas/Menu").transform;
        float x = menu.localPosition.x;
        Host.Frame();
        // One frame moves the menu 25 units along x. After a second it stops at its check
        // position, 0.
        Assert.Equal(x + 25, menu.localPosition.x);
        Play("wait 1");
        Assert.Equal(0f, menu.localPosition.x);
    }
}
