// Stand-in for the Unity engine's built-in components (TextMesh, Renderer, Material, LineRenderer,
// Collider, BoxCollider, Camera): not the engine. They hold their state; nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override Component Copy()
        {
            Renderer copy = (Renderer)base.Copy();
            copy.material = new Material { color = material.color };
            return copy;
        }
    }

    public class LineRenderer : Renderer
    {
        public readonly Dictionary<int, Vector3> positions = new Dictionary<int, Vector3>();

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;

        // A text mesh is drawn by a renderer on the same object, as in the engine.
        internal override void OnAdded()
        {
            if (GetComponent<Renderer>() == null)
            {
                gameObject.AddComponent<Renderer>();
            }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                return GameObject.Scene.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
            }
        }

        // An orthographic camera of one world unit a pixel, centred on its own position.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 centre = transform.position;
            return new Vector3(centre.x + p.x - Screen.width / 2f, centre.y + p.y - Screen.height / 2f, p.z);
        }
    }
}
