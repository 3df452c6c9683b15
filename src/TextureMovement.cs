/*
 * Scrolls the material's texture upward by setting its offset to the elapsed time, one unit per
 * second. Scrolling stops once the game is over.
 */
using UnityEngine;

public class TextureMovement : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
       
        if (!GameManagerScript.IsGameOver)
        {
            Vector2 offset = new Vector2(0, 1 * Time.time);
            GetComponent<Renderer>().material.mainTextureOffset = offset;
        }
    }
}
