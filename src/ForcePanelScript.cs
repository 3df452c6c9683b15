using UnityEngine;

public class ForcePanelScript : MonoBehaviour
{
    Animator Anim;
    bool IsOpen;
    // Start is called before the first frame update
    void Start()
    {
        Anim = GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        // The "Panel" bool is rewritten from IsOpen every physics step, so the button only flips
        // IsOpen.
        Anim.SetBool("Panel", IsOpen);
    }
    public void ForceButtonClick()
    {
        IsOpen = !IsOpen;
    }
}
