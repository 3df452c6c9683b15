using UnityEngine;
using UnityEngine.UI;

public class HpBarScript : MonoBehaviour
{
    Image HpFill;
    // Start is called before the first frame update
    void Start()
    {
        HpFill = GetComponentInChildren<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // fillAmount clamps to 0 to 1, so CarHp shows as a fraction of a full bar.
        HpFill.fillAmount = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().CarHp;
    }
}
