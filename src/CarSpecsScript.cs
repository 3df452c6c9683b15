/*
 * Each frame this copies the health, gun power and score of the car picked by
 * LevelManagerScript.SelectNumber into static fields. It reads them from a sibling
 * CarSpecsNumberScripts, so other scripts can use the chosen car's stats without holding a
 * reference to this object. Start has to fetch that sibling before Update can read it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSpecsScript : MonoBehaviour
{
    /// <summary>
    /// These are static, so they are shared by every instance and hold whatever the most recent
    /// Update copied.
    /// </summary>
    public static float c_Health;
    public static float c_GunPower;
    public static int Score;
    CarSpecsNumberScripts Cars;
    // Start is called before the first frame update
    void Start()
    {
        // The component must be on the same GameObject, because Update reads it on every frame.
        Cars = GetComponent<CarSpecsNumberScripts>();
    }

    // Update is called once per frame
    void Update()
    {
        // Indices 0 to 10 each map to one car's H, P and S fields. Any other index matches no
        // case, so the statics keep their previous values, which are zero until a case first
        // matches.
        switch (LevelManagerScript.SelectNumber)
        {
            case 0:
                c_Health = Cars.TaxiH;
                c_GunPower = Cars.TaxiP;
                Score = Cars.TaxiS;
                break;
            case 1:
                c_Health = Cars.SedanH;
                c_GunPower = Cars.SedanP;
                Score = Cars.SedanS;
                break;
            case 2:
                c_Health = Cars.MustangH;
                c_GunPower = Cars.MustangP;
                Score = Cars.MustangS;
                break;
            case 3:
                c_Health = Cars.AudiH;
                c_GunPower = Cars.AudiP;
                Score = Cars.AudiS;
                break;
            case 4:
                c_Health = Cars.BlackViperH;
                c_GunPower = Cars.BlackViperP;
                Score = Cars.BlackViperS;
                break;
            case 5:
                c_Health = Cars.PickupH;
                c_GunPower = Cars.PickupP;
                Score = Cars.PickupS;
                break;
            case 6:
                c_Health = Cars.MiniVanH;
                c_GunPower = Cars.MiniVanP;
                Score = Cars.MiniVanS;
                break;
            case 7:
                c_Health = Cars.MiniTruckH;
                c_GunPower = Cars.MiniTruckP;
                Score = Cars.MiniTruckS;
                break;
            case 8:
                c_Health = Cars.TruckH;
                c_GunPower = Cars.TruckP;
                Score = Cars.TruckS;
                break;
            case 9:
                c_Health = Cars.AmbulanceH;
                c_GunPower = Cars.AmbulanceP;
                Score = Cars.AmbulanceS;
                break;
            case 10:
                c_Health = Cars.PoliceH;
                c_GunPower = Cars.PoliceP;
                Score = Cars.PoliceS;
                break;
        }
    }
}
