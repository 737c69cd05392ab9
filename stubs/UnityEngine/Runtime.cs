// Stand-in for the Unity engine's runtime services: Time, Input (the device), Application, Screen, Resources, LayerMask.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; } = 0.02f;
        public static float time { get; internal set; }
        internal static void Reset() { time = 0; deltaTime = 0.02f; }
    }

    public enum KeyCode { None = 0, F = 102, LeftControl = 306 }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly bool[] mouseHeld = new bool[3], mousePressed = new bool[3], mouseDown = new bool[3];
        static float scrolled, scroll;

        public static Vector3 mousePosition { get; private set; }
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButton(int button) => mouseHeld[button];
        public static bool GetMouseButtonDown(int button) => mouseDown[button];
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scroll : 0f;

        // The device: a run or test plays the person through the members below; they exist for that purpose only.
        public static void PressKey(KeyCode key) { held.Add(key); pressed.Add(key); }
        public static void ReleaseKey(KeyCode key) => held.Remove(key);
        public static void PressMouse(int button) { mouseHeld[button] = true; mousePressed[button] = true; }
        public static void ReleaseMouse(int button) => mouseHeld[button] = false;
        public static void MoveMouse(float x, float y) => mousePosition = new Vector3(x, y, 0);
        /// <summary>Turns the mouse wheel by notches (up is positive); the next frame reads 0.1 a notch.</summary>
        public static void ScrollMouse(int notches) => scrolled += notches * 0.1f;
        /// <summary>The object under the mouse pointer; the engine sends OnMouseOver and OnMouseExit from it.</summary>
        public static GameObject mouseOver;

        // A frame begins: presses since the last frame become this frame's "down".
        internal static void NextFrame()
        {
            down.Clear(); down.UnionWith(pressed); pressed.Clear();
            for (int i = 0; i < 3; i++) { mouseDown[i] = mousePressed[i]; mousePressed[i] = false; }
            scroll = scrolled; scrolled = 0;
        }

        internal static void Reset()
        {
            held.Clear(); pressed.Clear(); down.Clear();
            Array.Clear(mouseHeld); Array.Clear(mousePressed); Array.Clear(mouseDown);
            mouseOver = null; mousePosition = Vector3.zero; scroll = scrolled = 0;
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";
        public static string persistentDataPath { get; internal set; } = "";
        internal static Action<string> levelLoader;
        public static void LoadLevel(string name) => levelLoader?.Invoke(name);
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Resources
    {
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Engine.AllObjects<T>(true).ToArray();
        public static T GetBuiltinResource<T>(string path) where T : Object, new() => new T { name = path };
    }

    public struct LayerMask
    {
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "PlayerOnlyColl", "", "Parts", "Collider", "GUI", "Player", "Vehicle" };
        public static int NameToLayer(string name) => Array.IndexOf(layers, name);
    }
}
