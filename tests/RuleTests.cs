// The rules and branches that the jobs rest on.
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class RuleTests
{
    [Fact]
    public void ALowerFinalScoreKeepsTheSavedHighScore()
    {
        // Crashing right after Select, while the countdown still runs, scores below the saved 500,
        // so the high score stays and no NewHighScore shows.
        Start(1, highScore: 500);
        Do("click Select");
        Crash();
        Assert.Null(Find("NewHighScore"));
        Assert.Equal(500, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void NothingSpawnsAfterACrash()
    {
        Road();
        Do("wait 3.1");
        Crash();
        // Coins are counted just after the crash, and the count must not change over the next 4 s.
        int coins = Object.FindObjectsOfType<CoinScript>().Length;
        Do("wait 4");
        Assert.Equal(coins, Object.FindObjectsOfType<CoinScript>().Length);
    }

    [Fact]
    public void TheShieldDestroysWhatItTouchesForPoints()
    {
        Road();
        EnergyManagerScript.Energy = 8;
        Do("wait 0.02", "click Shield");
        // Only 0.52 s have passed, still inside the countdown, so all of the 20 to 21 comes from
        // the shield destroying the car.
        var car = Put("Obstacles", 6);
        Do("wait 0.5");
        Assert.DoesNotContain(car, GameObject.FindGameObjectsWithTag("Car"));
        Assert.InRange(GameManagerScript.Score, 20f, 21f);
    }

    [Fact]
    public void ATrapStopsAMissileUnharmed()
    {
        Road();
        Do("wait 3.1");
        // Index 8 is the trap prefab that Crash also uses.
        var trap = Put("Obstacles", 12, index: 8);
        Do("click Fire", "wait 0.1");
        Assert.Empty(Object.FindObjectsOfType<MissileScript>());
        Assert.Contains(trap, GameObject.FindGameObjectsWithTag("Trap"));
    }

    [Fact]
    public void AnEnergyBallScoresForATrapAndDestroysCarsThroughTheirOwnRule()
    {
        Road();
        EnergyManagerScript.Energy = 3;
        var trap = Put("Obstacles", 8, index: 8);
        Do("wait 0.02", "click Ball", "wait 0.1");
        Assert.DoesNotContain(trap, GameObject.FindGameObjectsWithTag("Trap"));
        // Before the countdown ends, the trap gives 15 and the car 10. Energy goes from 3, minus 3
        // for the ball, plus 1 for the car, to 1.
        Assert.Equal(15f, GameManagerScript.Score);
        var car = Put("Obstacles", 8);
        EnergyManagerScript.Energy = 3;
        Do("wait 0.02", "click Ball", "wait 0.1");
        Assert.DoesNotContain(car, GameObject.FindGameObjectsWithTag("Car"));
        Assert.Equal(25f, GameManagerScript.Score);
        Assert.Equal(1, EnergyManagerScript.Energy);
    }

    [Fact]
    public void ATruckPloughsThroughCars()
    {
        Road();
        // Both stand behind the player in the lane at -14.3, the car 20 back and the truck 30
        // back, so the truck reaches the car first.
        var car = Put("Obstacles", -20, -14.3f);
        Put("Truck", -30, -14.3f);
        Do("wait 2");
        Assert.DoesNotContain(car, GameObject.FindGameObjectsWithTag("Car"));
        Assert.False(GameManagerScript.IsGameOver);
    }

    [Fact]
    public void OnlyTheFirstBackgroundMusicSurvivesAReturnToTheMenu()
    {
        Start(0);
        Do("click Play", "click Select");
        Crash();
        Do("click MainMenu");
        // Going from menu to garage to road and back to the menu must leave one music object.
        Assert.Single(Object.FindObjectsOfType<BackGroundMusicScript>());
    }
}
