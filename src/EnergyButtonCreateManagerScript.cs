/*
 * At start, moves each button to the matching entry in ButtonPositions, pairing them by index.
 * ButtonPositions needs at least as many entries as Buttons.
 */
using UnityEngine;

public class EnergyButtonCreateManagerScript : MonoBehaviour
{
    [SerializeField] GameObject[] Buttons;
    [SerializeField] GameObject[] ButtonPositions;
    void Start()
    {
        for(int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].transform.position = ButtonPositions[i].transform.position;
        }
    }
}
