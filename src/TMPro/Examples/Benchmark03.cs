/*
 * Creates NumberOfNPC objects at the origin in Start, each showing a yellow "@" at size 96.
 * SpawnType 0 adds a TextMeshPro component. Any other value adds a TextMesh that uses TheFont.
 */
using UnityEngine;

namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {
        public int SpawnType = 0;

        public int NumberOfNPC = 12;

        public Font TheFont;


        void Awake()
        {
            
        }


        // Use this for initialization
        void Start()
        {
            for (int i = 0; i < NumberOfNPC; i++)
            {
                if (SpawnType == 0)
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMeshPro
                        tmp = go.AddComponent<TextMeshPro>();

                    tmp.alignment = TextAlignmentOptions.Center;
                    tmp.fontSize = 96;
                    tmp.text = "@";
                    tmp.color = new Color32(255, 255, 0, 255);
                }
                else
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0); ;
                    TextMesh tm = go.AddComponent<TextMesh>();
                    // TextMesh draws with its Renderer's material, so the font's material is set
                    // there as well as the font. TheFont must be assigned whenever SpawnType is
                    // not 0.
                    tm.GetComponent<Renderer>().sharedMaterial = TheFont.material;

                    tm.font = TheFont;
                    tm.anchor = TextAnchor.MiddleCenter;
                    tm.fontSize = 96;
                    tm.color = new Color32(255, 255, 0, 255);
                    tm.text = "@";
                }
            }
        }
    }
}
