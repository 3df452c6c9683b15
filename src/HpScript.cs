using UnityEngine;
using UnityEngine.UI;

public class HpScript : MonoBehaviour
{
    Image Hp;
    PlayerController Player;
    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
        Hp = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // CarHp is used directly as the fill, so 1 shows a full bar and 0 an empty one.
        Hp.fillAmount = Player.CarHp;
    }
}
