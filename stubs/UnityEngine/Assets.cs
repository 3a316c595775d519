// Stand-in for Unity's assets (Sprite, Texture, Material, AudioClip, TextAsset, Resources), with the
// members that src/ calls. Rule carried here: Resources.Load("WinPop/WinLevel") gives a prefab (an
// object outside the scene) that carries the game's component of the path's last name, when there
// is one; a text asset is read from the Resources folder beside the build; sprites, audio and video
// are blank placeholders. A load without a type gives what the folder holds, as Unity gives the
// asset found: a clip under Audio/, a prefab elsewhere.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Sprite : Object { }
    public class Material : Object { }
    public class AudioClip : Object { }
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path) => Load(path, path.StartsWith("Audio/") ? typeof(AudioClip) : typeof(GameObject));

        public static Object Load(string path, Type type)
        {
            string name = Path.GetFileName(path);
            if (type == typeof(TextAsset))
            {
                string file = new[] { "", ".json", ".txt", ".bytes" }.Select(e => Path.Combine(root, path + e)).FirstOrDefault(File.Exists);
                return file == null ? null : new TextAsset { name = name, text = File.ReadAllText(file) };
            }
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                Engine.MakingAsset = true;
                try
                {
                    var go = new GameObject(name);
                    Type game = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && a != typeof(Engine).Assembly)
                        .Select(a => a.GetType(name, false)).FirstOrDefault(t => t != null && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract);
                    if (game != null) go.AddComponent(game);
                    return go;
                }
                finally { Engine.MakingAsset = false; }
            }
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
    }
}
