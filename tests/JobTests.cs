// One short test a job of the game, each from the scene a player would start in.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// Each test starts through Play.Start from scene 0, the menu, or scene 1, the garage. Start zeroes
/// the statics and deletes the saved prefs, so no test inherits a score, energy or high score from
/// another.
/// </summary>
public class MenuAndGarageTests
{
    [Fact]
    public void PlayOpensTheGarage()
    {
        Start(0);
        Do("click Play");
        Assert.Equal(1, Scenes.Current);
        // Start's default highScore of -1 writes no key, so the 0 shown comes from reading a
        // missing HighScore, which GetInt gives as 0.
        Assert.Equal("High Score : 0", Text("HighScore"));
    }

    [Fact]
    public void ResetScoreIsEnabledOnlyWhileAHighScoreIsSaved()
    {
        Start(0, highScore: 50);
        Do("click ResetScore");
        // HasKey is checked rather than GetInt, since GetInt also gives 0 for a deleted key and
        // could not tell a reset from a stored 0.
        Assert.False(PlayerPrefs.HasKey("HighScore"));
        Assert.False(Find("ResetScore").GetComponent<Button>().interactable);
    }

    [Fact]
    public void SoundToggleMutesTheMusicAndSwapsTheSprite()
    {
        Start(0);
        Do("click Sound");
        // The sprite is told apart only by its name, On or Off.
        Assert.Equal("Off", Find("Sound").GetComponent<Image>().sprite.name);
        Assert.True(Find("BackGroundMusic").GetComponent<AudioSource>().mute);
        Do("click Sound");
        Assert.Equal("On", Find("Sound").GetComponent<Image>().sprite.name);
        Assert.False(Find("BackGroundMusic").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void NextAndPreviousWrapAndShowTheCarsBarsAndRequiredScore()
    {
        Start(1);
        Do("click Previous");
        // From the Taxi, which the garage shows first, one Previous lands on the Police rather
        // than staying put.
        Assert.NotNull(Find("Police"));
        Assert.Null(Find("Taxi"));
        // The last argument is a count of decimal places, so 0.9 is matched to three places.
        Assert.Equal(0.9f, Find("ShieldPower").GetComponent<Image>().fillAmount, 3);
        Assert.Equal(1f, Find("GunPower").GetComponent<Image>().fillAmount, 3);
        Assert.Equal("High Score : 1000", Text("CarScore"));
        Do("click Next");
        Assert.NotNull(Find("Taxi"));
        Assert.Null(Find("Police"));
        // The Taxi shows an empty CarScore, so it asks for no score, while the Police asks for
        // 1000.
        Assert.Equal("", Text("CarScore"));
    }

    [Fact]
    public void SelectIsRefusedForALockedCarAndOpensTheRoadForAnUnlockedOne()
    {
        Start(1, highScore: 150);
        // With 150 saved, two Next steps reach a car that 150 does not unlock, so Select leaves
        // the garage open. One Previous back is the Sedan, which 150 does unlock, so the road,
        // scene 2, loads.
        Do("click Next", "click Next", "click Select");
        Assert.Equal(1, Scenes.Current);
        Do("click Previous", "click Select");
        Assert.Equal(2, Scenes.Current);
        // Instantiate names a copy after its prefab plus "(Clone)", so the player was made from
        // the Sedan prefab.
        Assert.Equal("Sedan(Clone)", Player.gameObject.name);
    }

    [Fact]
    public void TheGarageShowsTheCarChosenBeforeOnReturn()
    {
        Start(1, highScore: 150);
        // One Next from the Taxi is the Sedan, as in the test above, where Next, Next, Previous
        // ended on it.
        Do("click Next", "click Select");
        Crash();
        Do("click PlayAgain");
        // Play Again goes to the garage, scene 1, as PlayAgainAndMainMenuResetTheRun checks, and
        // the garage must show the chosen Sedan instead of the Taxi.
        Assert.NotNull(Find("Sedan"));
    }
}

/// <summary>
/// Play.Road saves a high score of 1000, selects the Taxi and opens scene 2. Most tests wait 3.1 s
/// before acting, past the countdown the Timer shows. The stub's Time.deltaTime is a fixed 0.02 s,
/// so each waited second is 50 frames.
/// </summary>
public class RoadTests
{
    [Fact]
    public void CountdownThenScoreAndTraffic()
    {
        Road();
        Do("wait 2");
        // Two seconds in, the Timer reads 1, and neither the Controller nor the score has started.
        Assert.Equal("1", Text("Timer"));
        Assert.Null(Find("Controller"));
        Assert.Equal(0f, GameManagerScript.Score);
        Do("wait 2");
        Assert.False(Find("Timer").GetComponent<TMPro.TMP_Text>().enabled);
        Assert.NotNull(Find("Fire"));
        // By four seconds the countdown is over and the score has begun, checked as a band from 9
        // to 11 rather than one value.
        Assert.InRange(GameManagerScript.Score, 9f, 11f);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Car"));
    }

    [Fact]
    public void HoldAndReleaseSteer()
    {
        Road();
        Do("wait 3.1", "hold Left", "wait 0.5", "release Left");
        // The player starts in the lane at y -7.1 that Put uses by default. Half a second of Left
        // raises y to -1.9, which is 5.2 over 25 frames, matched to one decimal place.
        Assert.Equal(-1.9f, Player.transform.position.y, 1);
        Do("hold Right", "wait 0.2", "release Right", "wait 0.5");
        // Right lowers y: 0.2 s held, then 0.5 s after release, ends at -4.1, which is 2.2 below
        // -1.9.
        Assert.Equal(-4.1f, Player.transform.position.y, 1);
    }

    [Fact]
    public void MissilesDamageThenDestroyACar()
    {
        Road();
        Do("wait 3.1");
        // The car stands 10 ahead in the player's lane, so each missile reaches it within the 0.1
        // s waits.
        var car = Put("Obstacles", 10);
        Do("click Fire", "wait 0.1");
        // One missile takes 0.3 off a full bar, giving 0.7. Three more would take it to 0.4, then
        // 0.1 and then below zero, so the fourth hit removes the car.
        Assert.Equal(0.7f, car.GetComponent<CarsScript>().HpBar.fillAmount, 3);
        Assert.True(car.transform.GetChild(0).gameObject.activeSelf);
        float score = GameManagerScript.Score;
        Do("click Fire", "wait 0.1", "click Fire", "wait 0.1", "click Fire", "wait 0.1");
        Assert.DoesNotContain(car, GameObject.FindGameObjectsWithTag("Car"));
        Assert.InRange(GameManagerScript.Score - score, 13f, 14f);
        // Energy starts at 0 because Start zeroes the statics, so this 1 is what the destroyed car
        // gave.
        Assert.Equal(1, EnergyManagerScript.Energy);
    }

    [Fact]
    public void CoinsAndEnergyArePickedUp()
    {
        Road();
        Put("Coin", 3);
        Put("Energy", 6);
        Do("wait 0.3");
        // At 0.3 s the countdown still runs, so the score of 5 comes from the coin alone, and the
        // energy of 1 from the energy pickup.
        Assert.Equal(5f, GameManagerScript.Score);
        Assert.Equal(1, EnergyManagerScript.Energy);
        Assert.Equal("1", Text("Energy"));
    }

    [Fact]
    public void EnergyPowersCostEnergyAndTheShieldRunsTenSeconds()
    {
        Road();
        Assert.False(Find("Ball").GetComponent<Button>().interactable);
        EnergyManagerScript.Energy = 16;
        // One 0.02 s frame runs after Energy is set to 16. RuleTests shows that a Ball costs 3, so
        // 16 - 3 - PowerBall = 8 means the PowerBall costs 5.
        Do("wait 0.02", "click Ball", "click PowerBall");
        Assert.Equal(8, EnergyManagerScript.Energy);
        Assert.NotNull(Find("EnergyBall(Clone)"));
        Assert.NotNull(Find("EnergyPowerBall(Clone)"));
        Do("click Shield", "click Shield");
        Assert.Equal(0, EnergyManagerScript.Energy);
        Assert.False(Find("Ball").GetComponent<Button>().interactable);
        Do("wait 5");
        // The shield bar empties over ten seconds: after 5 of them it reads 0.5, and 5.1 seconds
        // more remove both the bar and the shield.
        Assert.Equal(0.5f, Find("ShieldFill").GetComponent<Image>().fillAmount, 1);
        Do("wait 5.1");
        Assert.Null(Find("ShieldBar"));
        Assert.Null(Find("EnergyShield(Clone)"));
    }

    [Fact]
    public void ForceOpensAndClosesThePanel()
    {
        // Start(2) opens the road scene directly, with no car chosen in the garage.
        Start(2);
        Do("click Force");
        // The Force button toggles the panel Animator's Panel bool: true after the first click and
        // false after the second.
        Assert.True(Find("ForcePanel").GetComponent<Animator>().GetBool("Panel"));
        Do("click Force");
        Assert.False(Find("ForcePanel").GetComponent<Animator>().GetBool("Panel"));
    }

    [Fact]
    public void RammingCostsHpUntilARamEndsTheRun()
    {
        Road();
        var first = Put("Obstacles", 6);
        Do("wait 0.5");
        Assert.Null(Find(first.name));
        // One ram removes the rammed car and leaves 0.2 HP, shown the same on both the Hp and the
        // HpBar images.
        Assert.Equal(0.2f, Player.CarHp, 3);
        Assert.Equal(0.2f, Find("Hp").GetComponent<Image>().fillAmount, 3);
        Assert.Equal(0.2f, Find("HpBar").GetComponent<Image>().fillAmount, 3);
        var second = Put("Obstacles", 6);
        Do("wait 0.5");
        // The second ram ends the run, and the rammed car is kept but stopped at a Speed of 0.
        Assert.Equal(0f, second.GetComponent<CarsScript>().Speed);
        Assert.True(GameManagerScript.IsGameOver);
    }

    [Theory]
    [InlineData("wall")]
    [InlineData("trap")]
    [InlineData("truck")]
    public void CrashesShowTheGameOverPanelAndSaveTheHighScore(string into)
    {
        // No high score is saved here, so any final score is new and NewHighScore must show.
        Start(1);
        Do("click Select");
        EnergyManagerScript.Energy = 2;
        Do("wait 3.1");
        // In HoldAndReleaseSteer, 0.5 s of Left reached -1.9; holding it 0.2 s longer drives on
        // into the wall.
        if (into == "wall")
            Do("hold Left", "wait 0.7");
        else if (into == "trap")
            Crash();
        else
        {
            // A truck 4.5 behind the player, in the player's lane, reaches the player within 0.1
            // s.
            Put("Truck", -4.5f);
            Do("wait 0.1");
        }
        Assert.True(GameManagerScript.IsGameOver);
        // The energy bonus is Energy × 10 = 2 × 10 = 20. A score text ending in ": 35" would split
        // to 35 and give an expected final score of 55.
        int final = int.Parse(Text("GameOverScore").Split(": ")[1]) + 20;
        Assert.Equal("Energy Score x 10 : 20", Text("GameOverEnergy"));
        Assert.Equal("Final Score : " + final, Text("FinalScore"));
        Assert.NotNull(Find("NewHighScore"));
        Assert.Equal(final, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void PlayAgainAndMainMenuResetTheRun()
    {
        Road();
        EnergyManagerScript.Energy = 3;
        Crash();
        Do("click PlayAgain");
        Assert.Equal(1, Scenes.Current);
        Assert.False(GameManagerScript.IsGameOver);
        // PlayAgain clears an Energy of 3 back to 0 and resets IsGameOver. Main Menu then clears a
        // Score of 40.
        Assert.Equal(0, EnergyManagerScript.Energy);
        Do("click Select");
        GameManagerScript.Score = 40;
        Crash();
        Do("click MainMenu");
        Assert.Equal(0, Scenes.Current);
        Assert.Equal(0f, GameManagerScript.Score);
    }

    [Fact]
    public void ContinueShowsTheRewardedVideoAndKeepsScoreAndEnergy()
    {
        Road();
        GameManagerScript.Score = 30;
        EnergyManagerScript.Energy = 4;
        // Index 1 of the Obstacles array is the prefab whose copy is named Car2(Clone). It stands
        // 12 ahead in the player's lane, and Continue must clear it.
        Put("Obstacles", 12, index: 1);
        Crash();
        // Printed captures Console output, so the ad is checked by the line it prints.
        Assert.Contains("ad: rewarded video shown", Printed("click Continue", "wait 0.1"));
        Assert.Null(Find("Car2(Clone)"));
        Assert.False(GameManagerScript.IsGameOver);
        // Continue restarts the countdown at 3 and keeps the score of 30, allowing at most 1 more
        // over the 0.1 s after.
        Assert.Equal("3", Text("Timer"));
        Assert.InRange(GameManagerScript.Score, 30f, 31f);
        Assert.Equal(4, EnergyManagerScript.Energy);
    }

    [Fact]
    public void TheInterstitialShowsOnEverySecondCrash()
    {
        Road();
        // Start zeroes the statics, so each test counts crashes from zero: the first crash prints
        // no ad line, and the second prints the interstitial.
        Assert.DoesNotContain("ad:", Crash());
        Do("click PlayAgain", "click Select");
        Assert.Contains("ad: interstitial shown", Crash());
    }

    [Fact]
    public void PoliceSirenMovesCarsAsideThenReloads()
    {
        // A saved 1000 unlocks the Police, one Previous back from the Taxi.
        Start(1, highScore: 1000);
        Do("click Previous", "click Select", "wait 3.1");
        var car = Put("Obstacles", 15, -3.5f);
        Assert.Contains("sound: Siren", Printed("click Siren", "wait 1"));
        Assert.True(car.transform.position.y > -3);
        // After 1 s the SirenTime bar reads 0.8, so the siren lasts 5 s. The following 4.1 s wait
        // ends it, the bar goes, and a click then plays no sound.
        Assert.Equal(0.8f, Find("SirenTime").GetComponent<Image>().fillAmount, 1);
        Do("wait 4.1");
        Assert.Null(Find("EmergencyBar"));
        Assert.DoesNotContain("Siren", Printed("click Siren"));
        // Spawning is stopped and every Car destroyed, so no traffic can end the run during the 10
        // s wait for the siren to come back.
        Find("CreaterManager").GetComponent<CreaterManagerScript>().StopCreate();
        GameObject.FindGameObjectsWithTag("Car").ToList().ForEach(Object.Destroy);
        Do("wait 10");
        Assert.Contains("sound: Siren", Printed("click Siren", "wait 1"));
        // A crash ends the second siren part-used, and the siren is not refilled without a reload.
        Crash();
        // The second siren has run 1 s plus Crash's 0.2 s wait, about 1.2 of 5 s. That leaves near
        // 3.8, inside the range of 3.5 to 4.5.
        Assert.InRange(EmergencyControllScript.S_Time, 3.5f, 4.5f);
    }

    [Fact]
    public void OnlyAmbulanceAndPoliceHaveTheSiren()
    {
        Road();
        Do("wait 3.1");
        // The Taxi from Road gets no Siren button, and the EmergencyControllScript on the Canvas
        // stays disabled.
        Assert.Null(Find("Siren"));
        Assert.False(Find("Canvas").GetComponent<EmergencyControllScript>().enabled);
    }

    [Fact]
    public void ALaneWarnsOfATruckUntilItIsSeen()
    {
        Road();
        // The truck is put 60 behind in the lane at -14.3. Its Warning must appear within 0.1 s
        // and be gone 6 s later.
        Put("Truck", -60, -14.3f);
        Do("wait 0.1");
        Assert.NotNull(Find("Warning"));
        Do("wait 6");
        Assert.Null(Find("Warning"));
    }
}

public class TextExampleTests
{
    [Theory]
    [InlineData(3)]
    [InlineData(4)]
    public void Benchmark03SpawnsTwelveLabels(int scene)
    {
        // Scenes 3 and 4 must each build 12 objects named New Game Object with the text "@":
        // TextMeshPro in scene 3 and TextMesh in scene 4.
        Start(scene);
        var labels = Object.FindObjectsOfType<GameObject>().Where(g => g.name == "New Game Object").ToList();
        Assert.Equal(12, labels.Count);
        Assert.All(labels, g => Assert.Equal("@", scene == 3 ? g.GetComponent<TMPro.TextMeshPro>().text : g.GetComponent<TextMesh>().text));
    }
}
