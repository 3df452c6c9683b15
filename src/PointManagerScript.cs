/*
 * Copies point values set in the inspector into static fields in Awake, so other scripts can read
 * them without a reference to this component. The first group holds what pickups and actions add,
 * and the second holds what the energy powers cost. Because the fields are static, they are shared
 * by every instance, and the instance that runs Awake last sets them. Readers should use them only
 * after this Awake has run.
 */
using UnityEngine;

public class PointManagerScript : MonoBehaviour
{
    [Header("Objects That Add Points")]
    [SerializeField]
    private int CoinPoint;
    [SerializeField]
    private int EnergyPoint;
    [SerializeField]
    private int MissilePoint;
    [SerializeField]
    private int EnergyBallsPoint;
    [SerializeField]
    private int PointsPerSecondPoint;
    [SerializeField]
    private int EnergyShieldPoint;

    [Header("Energy Consuming Forces")]
    [SerializeField]
    private int EnergyBallConsumePoint;
    [SerializeField]
    private int EnergyPowerBallConsumePoint;
    [SerializeField]
    private int EnergyShieldConsumePoint;

    public static int Coin;
    public static int Missile;
    public static int EnergyBallsScore;
    public static int EnergyShield;

    public static int Energy;

    public static int PointsPerSecond;

    public static int EnergyBall;
    public static int EnergyPowerBall;
    public static int EnergyShieldPower;

    private void Awake()
    {
        Coin = CoinPoint;
        Missile = MissilePoint;
        EnergyBallsScore = EnergyBallsPoint;
        EnergyShield = EnergyShieldPoint;
        Energy = EnergyPoint;
        PointsPerSecond = PointsPerSecondPoint;

        EnergyBall = EnergyBallConsumePoint;
        EnergyPowerBall = EnergyPowerBallConsumePoint;
        EnergyShieldPower = EnergyShieldConsumePoint;
    }
}
