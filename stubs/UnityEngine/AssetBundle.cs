// Stand-in for the Unity engine's asset bundles. A bundle file here is plain text, one object a line,
// "path: Type, Type": the first segment of the path is a prefab's root; a line naming Mesh or Texture2D declares such an asset;
// a collider type followed by " trigger" is a trigger.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        internal static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) return null;
            var bundle = new AssetBundle { name = Path.GetFileName(path) };
            foreach (var raw in File.ReadAllLines(path))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int colon = line.IndexOf(':');
                var objPath = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                var types = colon < 0 ? new string[0] : line.Substring(colon + 1).Split(',').Select(t => t.Trim()).Where(t => t.Length > 0).ToArray();
                if (types.Contains("Mesh")) { bundle.assets[objPath] = new Mesh { name = objPath }; continue; }
                if (types.Contains("Texture2D")) { bundle.assets[objPath] = new Texture2D(1, 1) { name = objPath }; continue; }
                var parts = objPath.Split('/');
                if (!bundle.assets.TryGetValue(parts[0] + ".prefab", out var rootObj))
                    bundle.assets[parts[0] + ".prefab"] = rootObj = new GameObject(parts[0], false);
                var t = ((GameObject)rootObj).transform;
                foreach (var part in parts.Skip(1))
                {
                    var child = t.Find(part);
                    if (child == null) { child = new GameObject(part, false).transform; child.SetParent(t, false); }
                    t = child;
                }
                foreach (var type in types.Select(x => x.Split(' ')))
                {
                    var c = t.gameObject.AddComponent(Type.GetType("UnityEngine." + type[0]) ?? Type.GetType("UnityEngine.UI." + type[0]) ?? throw new InvalidDataException("unknown type " + type[0]));
                    if (c is Collider collider) collider.isTrigger = type.Contains("trigger");
                }
            }
            return bundle;
        }

        public Object LoadAsset(string name) => assets.TryGetValue(name, out var o) ? o : null;
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name) as T;
        public void Unload(bool unloadAllLoadedObjects) { }
    }
}
