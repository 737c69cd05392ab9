// Stand-in for the mod loader's settings: the old shape (new Settings(...), added to a mod) and the new one (Settings.Add... returning typed settings).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace MSCLoader
{
    public enum SettingsKind { Header, Text, CheckBox, Slider, ColorPicker, TextBox, DropDownList, Button }

    public class Settings
    {
        public string ID;
        public string Name;
        public object Value;
        public Action DoAction;
        public SettingsKind Kind { get; internal set; }
        internal float Min, Max;
        internal string[] Items;

        public Settings(string id, string name, object value, Action doAction)
        {
            ID = id; Name = name; Value = value; DoAction = doAction;
        }

        public object GetValue() => Value;

        // Puts a setting on the page of the mod (or of the mod whose settings stage runs).
        static Settings Put(Mod mod, Settings s, SettingsKind kind)
        {
            s.Kind = kind;
            ModLoader.Page(mod ?? ModLoader.settingsOf).Add(s);
            return s;
        }

        static Settings Add(Mod mod, SettingsKind kind, string id, string name, object value, Action action) =>
            Put(mod, new Settings(id, name, value, action), kind);

        public static void AddText(Mod mod, string text) => Add(mod, SettingsKind.Text, null, text, null, null);
        public static void AddText(string text, bool unused) => Add(null, SettingsKind.Text, null, text, null, null);
        public static void AddHeader(Mod mod, string text) => Add(mod, SettingsKind.Header, null, text, null, null);
        /// <summary>
        /// The background colour is dropped in this stub, and so is the text colour in the overload
        /// below; MSCLoader draws the header in those colours.
        /// </summary>
        public static void AddHeader(Mod mod, string text, Color32 background) => AddHeader(mod, text);
        public static void AddHeader(Mod mod, string text, Color32 background, Color32 textColor) => AddHeader(mod, text);
        /// <summary>
        /// Collapsing is ignored in this stub: the header always stays open, whereas MSCLoader lets
        /// a collapsible header fold its settings away and can start it folded.
        /// </summary>
        public static void AddHeader(string text, bool collapsedByDefault, bool collapsible) => AddHeader(null, text);

        public static SettingsCheckBox AddCheckBox(Mod mod, string id, string name, bool value) =>
            new SettingsCheckBox(Add(mod, SettingsKind.CheckBox, id, name, value, null));

        public static SettingsCheckBox AddCheckBox(string id, string name, bool value, Action onValueChanged, bool unused) =>
            new SettingsCheckBox(Add(null, SettingsKind.CheckBox, id, name, value, onValueChanged));

        public static void AddCheckBox(Mod mod, Settings setting) => Put(mod, setting, SettingsKind.CheckBox);

        public static SettingsSlider AddSlider(string id, string name, float min, float max, float value, Action onValueChanged = null)
        {
            var s = Add(null, SettingsKind.Slider, id, name, value, onValueChanged);
            s.Min = min; s.Max = max;
            return new SettingsSlider(s);
        }

        // Whole numbers: the value stays an int.
        public static void AddSlider(Mod mod, Settings setting, int min, int max) => AddSlider(mod, setting, (float)min, max);

        public static void AddSlider(Mod mod, Settings setting, float min, float max)
        {
            Put(mod, setting, SettingsKind.Slider);
            setting.Min = min; setting.Max = max;
        }

        public static SettingsColorPicker AddColorPickerRGB(string id, string name, Color32 value, Action onValueChanged = null) =>
            new SettingsColorPicker(Add(null, SettingsKind.ColorPicker, id, name, value, onValueChanged));

        public static SettingsColorPicker AddColorPickerRGB(Mod mod, string id, string name, Color32 value, Action onValueChanged) =>
            new SettingsColorPicker(Add(mod, SettingsKind.ColorPicker, id, name, value, onValueChanged));

        /// <summary>
        /// This stub drops the placeholder and the content type. MSCLoader shows the placeholder in
        /// an empty box and limits what can be typed to the content type.
        /// </summary>
        public static SettingsTextBox AddTextBox(Mod mod, string id, string name, string value, string placeholder, InputField.ContentType contentType) =>
            new SettingsTextBox(Add(mod, SettingsKind.TextBox, id, name, value, null));

        public static SettingsDropDownList AddDropDownList(Mod mod, string id, string name, string[] items)
        {
            var s = Add(mod, SettingsKind.DropDownList, id, name, 0, null);
            s.Items = items;
            return new SettingsDropDownList(s);
        }

        public static void AddButton(Mod mod, string id, string name, Action onClick) => Add(mod, SettingsKind.Button, id, name, null, onClick);

        // A person changes the value on the settings page: it is stored (an old-shape setting keeps its value's type) and the action runs.
        internal void Change(object value)
        {
            if (Kind == SettingsKind.Slider) value = Math.Clamp(Convert.ToSingle(value), Min, Max);
            Value = Value == null || Value.GetType() == value.GetType() ? value : Convert.ChangeType(value, Value.GetType());
            ModLoader.Guard(null, "setting " + ID, DoAction);
        }
    }

    /// <summary>A setting of the new shape: reads its value from the settings page.</summary>
    public abstract class SettingsValue<T>
    {
        readonly Settings s;
        internal SettingsValue(Settings s) { this.s = s; }
        public T GetValue() => (T)s.Value;
    }

    public class SettingsCheckBox : SettingsValue<bool> { internal SettingsCheckBox(Settings s) : base(s) { } }
    public class SettingsSlider : SettingsValue<float> { internal SettingsSlider(Settings s) : base(s) { } }
    public class SettingsColorPicker : SettingsValue<Color32> { internal SettingsColorPicker(Settings s) : base(s) { } }
    public class SettingsTextBox : SettingsValue<string> { internal SettingsTextBox(Settings s) : base(s) { } }

    public class SettingsDropDownList
    {
        readonly Settings s;
        internal SettingsDropDownList(Settings s) { this.s = s; }
        public int GetSelectedItemIndex() => (int)s.Value;
    }
}
