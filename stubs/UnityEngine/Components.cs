// A plain stand-in for the Unity engine: camera, light, renderer and sound, only the members the
// scripts and the host call. Nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        // The first camera in the scene.
        public static Camera main
        {
            get { return Host.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        // The camera looks straight down: screen x and y are world x and z.
        public Ray ScreenPointToRay(Vector3 pos)
        {
            return new Ray { origin = new Vector3(pos.x, transform.position.y, pos.y), direction = new Vector3(0, -1, 0) };
        }
    }

    public class Light : Component
    {
        public float intensity = 1;
    }

    public class MeshRenderer : Component
    {
        public Material material;
        public bool enabled = true;
    }

    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    public class Material : Object
    {
        public Color color;

        public Material(Shader shader)
        {
            name = shader.name;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        // Every clip played, in order.
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play()
        {
            played.Add(clip);
        }
    }
}
