// Stand-in for the mod loader's API: Mod, ModConsole, LoadAssets, SaveLoad, ModUI, Keybind and the extensions the mods call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using HutongGames.PlayMaker;
using UnityEngine;

namespace MSCLoader
{
    [Flags]
    public enum Game { MySummerCar = 1, MyWinterCar = 2 }

    public enum CurrentScene { MainMenu, Game, None }

    public abstract class Mod
    {
        public abstract string ID { get; }
        public abstract string Name { get; }
        public abstract string Author { get; }
        public abstract string Version { get; }
        public virtual string Description => "";
        public virtual bool UseAssetsFolder => false;
        public virtual bool LoadInMenu => false;
        public virtual Game SupportedGames => Game.MySummerCar;

        public enum Setup { OnMenuLoad, OnNewGame, PreLoad, OnLoad, PostLoad, OnSave, Update, OnGUI, ModSettings, OnModSettingsLoaded }

        internal readonly List<(Setup stage, Action function)> functions = new List<(Setup, Action)>();
        public void SetupFunction(Setup stage, Action function) => functions.Add((stage, function));

        public virtual void ModSetup() { }
        public virtual void ModSettings() { }
        public virtual void ModSettingsLoaded() { }
        public virtual void OnMenuLoad() { }
        public virtual void OnNewGame() { }
        public virtual void OnLoad() { }
        public virtual void OnSave() { }
        public virtual void Update() { }
        public virtual void OnGUI() { }
    }

    public static class ModConsole
    {
        /// <summary>Every line printed, in order.</summary>
        public static readonly List<string> History = new List<string>();

        public static void Print(string text) { lock (History) History.Add(text); Console.WriteLine(text); }
        public static void Log(string text) => Print(text);
        public static void Error(string text) => Print("Error: " + text);
        public static void LogError(string text) => Error(text);
    }

    public static class LoadAssets
    {
        internal static string Folder(Mod mod) => Path.Combine(AppContext.BaseDirectory, "Mods", "Assets", mod.ID);

        public static AssetBundle LoadBundle(Mod mod, string bundleName) => AssetBundle.LoadFromFile(Path.Combine(Folder(mod), bundleName));

        // Reads the size from the PNG header; the pixels are not needed.
        public static Texture2D LoadTexture(Mod mod, string fileName)
        {
            var bytes = File.ReadAllBytes(Path.Combine(Folder(mod), fileName));
            int Be(int i) => bytes[i] << 24 | bytes[i + 1] << 16 | bytes[i + 2] << 8 | bytes[i + 3];
            // Only the width and height come through here, read as big-endian numbers at offsets
            // 16 and 20 of the PNG header; MSCLoader's LoadTexture also loads the image itself
            // into the texture.
            return new Texture2D(Be(16), Be(20)) { name = Path.GetFileNameWithoutExtension(fileName) };
        }

        public static void MakeGameObjectPickable(GameObject go)
        {
            go.tag = "PART";
            go.layer = LayerMask.NameToLayer("Parts");
        }
    }

    public static class SaveLoad
    {
        static string FilePath => Path.Combine(Application.persistentDataPath, "Mods.json");
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        static Dictionary<string, JsonElement> Read() =>
            File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();

        public static void WriteValue<T>(Mod mod, string valueID, T value)
        {
            var all = Read();
            all[mod.ID + "||" + valueID] = JsonSerializer.SerializeToElement(value, options);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(all));
        }

        public static T ReadValue<T>(Mod mod, string valueID) =>
            Read().TryGetValue(mod.ID + "||" + valueID, out var e) ? e.Deserialize<T>(options) : default;

        public static bool ValueExists(Mod mod, string valueID) => Read().ContainsKey(mod.ID + "||" + valueID);
    }

    public static class ModUI
    {
        /// <summary>The text of the yes/no message on screen, or null.</summary>
        public static string OpenMessage { get; internal set; }
        static Action onYes, onNo;

        public static void ShowYesNoMessage(string text, string title, Action ifYes, Action ifNo = null)
        {
            OpenMessage = title + ": " + text;
            onYes = ifYes;
            onNo = ifNo;
        }

        /// <summary>A person answers the open message.</summary>
        public static void Answer(bool yes)
        {
            var action = yes ? onYes : onNo;
            OpenMessage = null;
            onYes = onNo = null;
            if (action != null) ModLoader.Guard(null, "yes/no message", action);
        }
    }

    public class Keybind
    {
        public string ID, Name;
        public KeyCode Key, Modifier;

        public Keybind(string id, string name, KeyCode key, KeyCode modifier)
        {
            ID = id; Name = name; Key = key; Modifier = modifier;
        }

        /// <summary>
        /// This stub registers nothing, unlike MSCLoader, which adds the keybind to the mod's
        /// keybind list so that it shows in the settings and can be rebound.
        /// </summary>
        public static void Add(Mod mod, Keybind keybind) { }

        public bool GetKeybindDown() => (Modifier == KeyCode.None || Input.GetKey(Modifier)) && Input.GetKeyDown(Key);
    }

    public static class Extensions
    {
        public static PlayMakerFSM GetPlayMaker(this GameObject go, string fsmName) => PlayMakerFSM.FindFsmOnGameObject(go, fsmName);
        public static FsmState GetState(this PlayMakerFSM fsm, string stateName) => fsm.Fsm.GetState(stateName);
    }
}
