// Stand-in for Unity's built-in components and assets: Camera, Renderer, Material, AudioSource,
// AudioClip, Animator, Rigidbody2D, BoxCollider2D, Collision2D, TextMesh, Font and Sprite.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Orthographic: sees the rectangle orthographicSize high and aspect times as wide each side.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5, aspect = 1;

        internal bool Sees(Vector3 p) =>
            Math.Abs(p.x - transform.position.x) < orthographicSize * aspect && Math.Abs(p.y - transform.position.y) < orthographicSize;
    }

    public class Renderer : Component
    {
        public bool isVisible { get; internal set; }
        public Material sharedMaterial { get; set; }
        public Material material => sharedMaterial ??= new Material();
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset { get; set; }
    }

    public class Font : Object
    {
        public Material material { get; set; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public void PlayOneShot(AudioClip clip)
        {
            if (!mute)
                Console.WriteLine("sound: " + clip.name);
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools;
        public void SetBool(string name, bool value) => (bools ??= new Dictionary<string, bool>())[name] = value;
        public bool GetBool(string name) => bools != null && bools.TryGetValue(name, out var v) && v;
    }

    public enum ForceMode2D { Impulse }

    /// <summary>Mass 1, no gravity: the engine moves the body by velocity each step.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity = velocity + force;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
    }

    /// <summary>An axis-aligned box at the object's position plus offset.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        internal Collision2D(GameObject other) => gameObject = other;
    }

    public enum TextAnchor { MiddleCenter }

    [RequireComponent(typeof(Renderer))]
    public class TextMesh : Component
    {
        public string text;
        public Font font;
        public TextAnchor anchor;
        public int fontSize;
        public Color32 color;
    }
}
