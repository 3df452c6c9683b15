/*
 * Holds the shared sound clips and effect prefabs that other scripts look up through the
 * EffectManager object.
 */
using UnityEngine;

public class EffectManagerScript : MonoBehaviour
{
    [Header("Sound Effects")]
    public AudioClip CarCrash;
    public AudioClip CarDestroy;
    public AudioClip Siren;
    [Header("Visual Effects")]
    public GameObject Explosion;
    public GameObject E_Shield;
}
