using UnityEngine;
using UnityEngine.UI;

public class SoundOnOffScript : MonoBehaviour
{
    Button OnOffButton;
    /// <summary>
    /// True means muted. Trucks copy it into AudioSource.mute, and the button shows the Off sprite.
    /// </summary>
    public static bool Sound;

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
        if(Sound == true)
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
        Sound = !Sound;
    }
}
