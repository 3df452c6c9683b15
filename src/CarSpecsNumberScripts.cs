/*
 * Holds values set in the Inspector for each of eleven cars: the score needed to unlock the car,
 * its health and its missile power.
 */
using UnityEngine;

public class CarSpecsNumberScripts : MonoBehaviour
{
    /// <summary>
    /// Each group lists the cars in the same order, so a car's score, health and power sit at the
    /// same position in all three groups.
    /// </summary>
    [Header("Score Required To Open The Car")]
    public int TaxiS;
    public int SedanS;
    public int MustangS;
    public int AudiS;
    public int BlackViperS;
    public int PickupS;
    public int MiniVanS;
    public int MiniTruckS;
    public int TruckS;
    public int AmbulanceS;
    public int PoliceS;

    [Header("Car Health")]
    public float TaxiH;
    public float SedanH;
    public float MustangH;
    public float AudiH;
    public float BlackViperH;
    public float PickupH;
    public float MiniVanH;
    public float MiniTruckH;
    public float TruckH;
    public float AmbulanceH;
    public float PoliceH;

    [Header("Car Missile Power")]
    public float TaxiP;
    public float SedanP;
    public float MustangP;
    public float AudiP;
    public float BlackViperP;
    public float PickupP;
    public float MiniVanP;
    public float MiniTruckP;
    public float TruckP;
    public float AmbulanceP;
    public float PoliceP;
}
