using UnityEngine;
using UnityEngine.UI;

public class SoundOnOffScript : MonoBehaviour
{
    Button OnOffButton;
    /// <summary>
    /// Copied into AudioSource.mute by the music, game effects, balls and trucks; the button shows
    /// the Off sprite while it is true.
    /// </summary>
    public static bool Mute;

    public Sprite On;
    public Sprite Off;
    // Start is called before the first frame update
    void Start()
    {
        OnOffButton = GetComponent<Button>();
        OnOffButton.onClick.AddListener(OnOfFunc);
    }

    private void Update()
    {
        if(Mute == true)
        {
            OnOffButton.image.sprite = Off;
        }
        else
        {
            OnOffButton.image.sprite = On;
        }
    }

    void OnOfFunc()
    {

        // Static, so the choice survives scene loads but is not saved.
        Mute = !Mute;
    }
}
