// Stand-in for the mod loader itself: finds the mods and runs the game's life through its stages on the stand-in world (stubs/Game).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace MSCLoader
{
    public static class ModLoader
    {
        public static Game CurrentGame { get; set; } = Game.MySummerCar;
        public static readonly List<Mod> LoadedMods = new List<Mod>();
        static readonly Dictionary<Mod, List<Settings>> pages = new Dictionary<Mod, List<Settings>>();
        internal static Mod settingsOf;
        static CurrentScene scene;
        static string pendingLevel;
        static bool inFrame, loaded;

        public static CurrentScene GetCurrentScene() => scene;

        /// <summary>Every Mod class in the assemblies of a folder.</summary>
        public static List<Mod> FindMods(string folder) =>
            Directory.GetFiles(folder, "*.dll").OrderBy(f => f).Select(TryLoad).Where(a => a != null)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .Where(t => typeof(Mod).IsAssignableFrom(t) && !t.IsAbstract)
                .Select(t => (Mod)Activator.CreateInstance(t)).ToList();

        static Assembly TryLoad(string path)
        {
            try { return Assembly.LoadFrom(path); } catch (BadImageFormatException) { return null; }
        }

        /// <summary>Starts the game with these mods: setup, settings, settings loaded, then the main menu.</summary>
        public static void Start(IEnumerable<Mod> mods, string saveFolder = null)
        {
            Engine.Reset();
            Time.Reset();
            CurrentGame = Game.MySummerCar;
            ModUI.OpenMessage = null;
            lock (ModConsole.History) ModConsole.History.Clear();
            scene = CurrentScene.None;
            Application.persistentDataPath = saveFolder ?? Directory.CreateTempSubdirectory("save").FullName;
            Application.levelLoader = LoadLevel;
            SetUp(mods, new Dictionary<Type, List<Settings>>());
            MainMenu();
        }

        // Setup, the settings pages (given the values set on the earlier pages), settings loaded.
        static void SetUp(IEnumerable<Mod> mods, Dictionary<Type, List<Settings>> earlier)
        {
            LoadedMods.Clear(); pages.Clear();
            LoadedMods.AddRange(mods);
            foreach (var mod in LoadedMods)
            {
                ModConsole.Print($"Loading mod {mod.Name} ({mod.ID}) {mod.Version} by {mod.Author}");
                Guard(mod, "ModSetup", mod.ModSetup);
            }
            foreach (var mod in LoadedMods)
            {
                settingsOf = mod;
                Page(mod);
                Run(mod, Mod.Setup.ModSettings, mod.ModSettings);
                if (earlier.TryGetValue(mod.GetType(), out var old))
                    foreach (var s in Page(mod).Where(s => s.ID != null))
                        s.Value = old.FirstOrDefault(o => o.ID == s.ID)?.Value ?? s.Value;
            }
            settingsOf = null;
            foreach (var mod in LoadedMods) Run(mod, Mod.Setup.OnModSettingsLoaded, mod.ModSettingsLoaded);
        }

        /// <summary>The main menu; coming back from the game, the mods are reset as if the game had just started.</summary>
        public static void MainMenu()
        {
            bool fromGame = scene == CurrentScene.Game;
            Enter(CurrentScene.MainMenu, 1, "MainMenu", GameWorld.BuildMenu);
            if (fromGame)
                SetUp(LoadedMods.Select(m => (Mod)Activator.CreateInstance(m.GetType())).ToArray(), LoadedMods.ToDictionary(m => m.GetType(), Page));
            foreach (var mod in LoadedMods) Run(mod, Mod.Setup.OnMenuLoad, mod.OnMenuLoad);
        }

        /// <summary>Leaves the scene there is for a newly built one.</summary>
        static void Enter(CurrentScene next, int level, string name, Action build)
        {
            Engine.Reset();
            loaded = false;
            build();
            scene = next;
            Application.loadedLevel = level;
            Application.loadedLevelName = name;
        }

        public static void NewGame()
        {
            foreach (var mod in LoadedMods) Run(mod, Mod.Setup.OnNewGame, mod.OnNewGame);
            Continue();
        }

        /// <summary>Loads the game scene: pre-load, a frame of the engine alone, load, post-load.</summary>
        public static void Continue()
        {
            Enter(CurrentScene.Game, 3, "GAME", GameWorld.BuildGame);
            foreach (var mod in LoadedMods) Run(mod, Mod.Setup.PreLoad, null);
            Frames(1);
            foreach (var mod in LoadedMods) Run(mod, Mod.Setup.OnLoad, mod.OnLoad);
            foreach (var mod in LoadedMods) Run(mod, Mod.Setup.PostLoad, null);
            loaded = true;
        }

        public static void Save()
        {
            foreach (var mod in LoadedMods) Run(mod, Mod.Setup.OnSave, mod.OnSave);
        }

        /// <summary>Runs frames of the given length in seconds.</summary>
        public static void Frames(int count, float deltaTime = 0.02f)
        {
            for (int i = 0; i < count; i++)
            {
                inFrame = true;
                Time.deltaTime = deltaTime;
                Time.time += deltaTime;
                Input.NextFrame();
                Engine.Start();
                Engine.Physics();
                Engine.Mouse();
                Engine.Update();
                bool inGame = scene == CurrentScene.Game && loaded;
                if (inGame) foreach (var mod in LoadedMods) Run(mod, Mod.Setup.Update, mod.Update);
                Engine.Coroutines(false);
                GUI.BeginFrame();
                if (inGame) foreach (var mod in LoadedMods) Run(mod, Mod.Setup.OnGUI, mod.OnGUI);
                Engine.EndOfFrame();
                inFrame = false;
                if (pendingLevel != null) { var level = pendingLevel; pendingLevel = null; LoadLevel(level); }
            }
        }

        static void LoadLevel(string name)
        {
            if (inFrame) { pendingLevel = name; return; }
            if (name == "MainMenu") MainMenu(); else Continue();
        }

        /// <summary>The mod's settings page, in order.</summary>
        public static List<Settings> Page(Mod mod)
        {
            if (!pages.TryGetValue(mod, out var page)) pages[mod] = page = new List<Settings>();
            return page;
        }

        /// <summary>A person changes a setting on a mod's page.</summary>
        public static void ChangeSetting(Mod mod, string id, object value) => Page(mod).First(s => s.ID == id).Change(value);

        /// <summary>A person presses a button on a mod's page.</summary>
        public static void PressButton(Mod mod, string id) => Guard(mod, "button " + id, Page(mod).First(s => s.ID == id).DoAction);

        static void Run(Mod mod, Mod.Setup stage, Action hook)
        {
            if (hook != null) Guard(mod, stage.ToString(), hook);
            foreach (var (s, f) in mod.functions.ToArray())
                if (s == stage) Guard(mod, stage.ToString(), f);
        }

        internal static void Guard(Mod mod, string stage, Action action)
        {
            if (action == null) return;
            try { action(); }
            catch (Exception e) { ModConsole.Error($"[{mod?.ID}] {stage}: {e.GetType().Name}: {e.Message}"); }
        }
    }
}
