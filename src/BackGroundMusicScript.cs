/*
 * Keeps a single music object alive across scene loads by destroying later copies, and mutes its
 * AudioSource from SoundOnOffScript.Mute.
 */
using UnityEngine;

public class BackGroundMusicScript : MonoBehaviour
{
    public static GameObject BackGroundObject;

    private void Start() 
    {
        if(BackGroundObject != null)
        {
            Destroy(gameObject);
        }
        else
        {
            BackGroundObject = gameObject;
            DontDestroyOnLoad(gameObject);
        }
    }

    private void Update()
    {
        // The mute state is re-read every frame.
        GetComponent<AudioSource>().mute = SoundOnOffScript.Mute;
    }
}
