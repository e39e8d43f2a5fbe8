// Stand-in for the Unity engine, not the engine: nothing is drawn; these hold only the values that the
// game's scripts, the example and the tests set and read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Light : Component
    {
        public float intensity;
        public Color color;
    }

    public class Camera : Component
    {
        public Color backgroundColor;

        /// <summary>
        /// The first camera added that is still in the world.
        /// </summary>
        public static Camera main => Engine.live.OfType<Camera>().FirstOrDefault();
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
        private Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Shader shader;

        public void SetTexture(string property, Texture texture) => textures[property] = texture;
        public Texture GetTexture(string property) => textures.GetValueOrDefault(property);
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Texture : Object
    {
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
        public static float fixedDeltaTime = 0.02f;
    }
}
