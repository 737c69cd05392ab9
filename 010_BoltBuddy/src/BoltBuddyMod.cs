/*
 * Once a second, ScanBolts rebuilds the bolt groups from every PlayMaker FSM named "Screw",
 * grouping the bolts by the object they are parented to. Every frame, SortJobs measures the
 * distance from the main camera to each group's nearest active loose bolt, sorts the groups by it,
 * and splits them into the five nearest and the rest; Update then passes both lists to the
 * highlighter. While the PlayerInMenu global is set, the highlights are hidden and the sorting is
 * skipped. Each Bolt keeps its FSM variables and reads them when asked, so tightening shows up
 * between scans.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using HutongGames.PlayMaker;
using MSCLoader;

namespace BoltBuddy
{
    // ------------------------------------------------------------------
    // BoltBuddyMod
    //
    // Finds the loose bolts of the car parts around the player and hands
    // them to the highlighter, nearest part first. The settings live in
    // static fields so the renderer and the HUD readout can read them.
    // ------------------------------------------------------------------
    public class BoltBuddyMod : Mod
    {
        public override string ID => "BoltBuddy";
        public override string Name => "Bolt Buddy";
        public override string Author => "BoltBuddy";
        public override string Version => "1.0";
        public override string Description => "Highlights the loose bolts of the parts around you.";

        public static SettingsCheckBox SettingSeeThrough;
        public static SettingsColorPicker SettingColor;
        public static SettingsCheckBox SettingPulse;
        public static SettingsCheckBox SettingLabels;
        public static SettingsSlider SettingLabelDistance;
        public static SettingsCheckBox SettingHudSize;
        public static SettingsCheckBox SettingHudOnlyWrongTool;

        readonly HighlightRenderer _highlighter = new HighlightRenderer();
        readonly HudSizeReadout _hud = new HudSizeReadout();

        /// <summary>
        /// _groups is replaced on each scan; _jobs and _allUntight are refilled from it on every
        /// frame that is sorted, and they hold the same BoltGroup objects.
        /// </summary>
        readonly List<BoltGroup> _groups = new List<BoltGroup>();
        readonly List<BoltGroup> _jobs = new List<BoltGroup>();
        readonly List<BoltGroup> _allUntight = new List<BoltGroup>();
        /// <summary>
        /// The Time.time at which the next scan is due; 0 makes the first Update after loading scan
        /// at once.
        /// </summary>
        float _nextScan;

        public override void ModSettings()
        {
            Settings.AddHeader(this, "Highlight");
            SettingSeeThrough = Settings.AddCheckBox(this, "seeThrough", "See through walls", false);
            // The shaders' own default color.
            SettingColor = Settings.AddColorPickerRGB(this, "color", "Highlight color", new Color(0.15f, 0.55f, 1.0f, 0.6f), null);
            SettingPulse = Settings.AddCheckBox(this, "pulse", "Pulse the nearest parts", true);
            Settings.AddHeader(this, "Labels");
            SettingLabels = Settings.AddCheckBox(this, "labels", "Show bolt sizes", true);
            SettingLabelDistance = Settings.AddSlider("labelDistance", "Label distance (metres)", 1f, 10f, 3f);
            Settings.AddHeader(this, "HUD");
            SettingHudSize = Settings.AddCheckBox(this, "hudSize", "Show the bolt size when aiming the wrench", true);
            SettingHudOnlyWrongTool = Settings.AddCheckBox(this, "hudOnlyWrongTool", "Only when the wrench does not fit", false);
        }

        public override void OnLoad()
        {
            _nextScan = 0f;
        }

        public override void Update()
        {
            // Runs on every frame, before the menu check, so the readout is updated in menus too.
            _hud.Update();

            // The FSM scan is the costly part; once a second is enough.
            if (Time.time >= _nextScan)
            {
                // The scan also runs ahead of the menu check, so the groups are kept current while
                // a menu is open.
                ScanBolts();
                _nextScan = Time.time + 1f;
            }

            // In a menu SortJobs is not called, so _jobs keeps the last sorted list; OnGUI makes
            // the same check before drawing names.
            if (PlayerInMenu())
            {
                _highlighter.HideAll();
                return;
            }
            SortJobs();
            _highlighter.Render(_jobs, _allUntight);
        }

        public override void OnGUI()
        {
            if (!PlayerInMenu()) _highlighter.DrawPartNames(_jobs);
        }

        static bool PlayerInMenu()
        {
            // The global is looked up on every call; if it does not exist, the player counts as
            // not in a menu.
            FsmBool inMenu = PlayMakerGlobals.Instance.Variables.FindFsmBool("PlayerInMenu");
            return inMenu != null && inMenu.Value;
        }

        // ------------------------------------------------------------------
        // Every "Screw" FSM is a bolt; bolts are grouped by the part they
        // sit on.
        // ------------------------------------------------------------------
        void ScanBolts()
        {
            _groups.Clear();
            // Keyed by the parent GameObject so all bolts on one part share a group; _groups keeps
            // the order in which each part is first met in FsmList.
            var byPart = new Dictionary<GameObject, BoltGroup>();
            // The loop walks an array copy of the FSM list, not the list itself.
            PlayMakerFSM[] fsms = PlayMakerFSM.FsmList.ToArray();
            for (int i = 0; i < fsms.Length; i++)
            {
                var fsm = fsms[i];
                // Only a "Screw" FSM that has a Tightness float becomes a bolt; BoltSize may be
                // missing, which Bolt.SizeText turns into an empty label.
                if (fsm == null || fsm.FsmName != "Screw") continue;
                FsmFloat tightness = fsm.FsmVariables.FindFsmFloat("Tightness");
                if (tightness == null) continue;

                Transform part = fsm.transform.parent;
                if (part == null) continue;
                BoltGroup group;
                if (!byPart.TryGetValue(part.gameObject, out group))
                {
                    // Strips one parenthesised suffix at the end of the name, with the spaces
                    // before it: "oilpan(Clone)" gives "oilpan", and "a (1) (Clone)" gives "a
                    // (1)".
                    group = new BoltGroup { PartName = Regex.Replace(part.name, @"\s*\([^)]*\)$", "") };
                    byPart.Add(part.gameObject, group);
                    _groups.Add(group);
                }
                // The bolt keeps the FsmFloat objects themselves, not their current values.
                group.Bolts.Add(new Bolt(fsm.gameObject, tightness, fsm.FsmVariables.FindFsmFloat("BoltSize")));
            }
        }

        // ------------------------------------------------------------------
        // Groups with a loose bolt, nearest first: the five nearest are the
        // jobs (the main color and the palette's four), the rest are the
        // backdrop.
        // ------------------------------------------------------------------
        void SortJobs()
        {
            _jobs.Clear();
            _allUntight.Clear();
            var cam = Camera.main;
            // Without a main camera both lists stay empty, so Render gets nothing to highlight on
            // this frame.
            if (cam == null) return;
            Vector3 camPos = cam.transform.position;

            var distances = new Dictionary<BoltGroup, float>();
            for (int gi = 0; gi < _groups.Count; gi++)
            {
                var g = _groups[gi];
                // float.MaxValue is a marker: a group whose bolts are all tight, inactive or
                // destroyed keeps it and is left out of both lists.
                float nearest = float.MaxValue;
                for (int k = 0; k < g.Bolts.Count; k++)
                {
                    var bolt = g.Bolts[k];
                    // Unity's == on a destroyed GameObject gives true, so bolts destroyed since
                    // the last scan are skipped here.
                    if (bolt.Go == null || !bolt.Go.activeInHierarchy || bolt.IsTight) continue;
                    nearest = Mathf.Min(nearest, Vector3.Distance(camPos, bolt.Go.transform.position));
                }
                if (nearest == float.MaxValue) continue;
                distances[g] = nearest;
                _allUntight.Add(g);
            }
            // Ascending by each group's nearest loose bolt; List.Sort is not stable, so groups at
            // equal distance can swap order.
            _allUntight.Sort((a, b) => distances[a].CompareTo(distances[b]));
            // With 7 loose groups, indices 0 to 4 become the jobs and RemoveRange(0, 5) leaves 2
            // as the backdrop; with 3 groups, all 3 are jobs and the backdrop is empty.
            _jobs.AddRange(_allUntight.GetRange(0, Math.Min(5, _allUntight.Count)));
            _allUntight.RemoveRange(0, _jobs.Count);
        }
    }

    // ------------------------------------------------------------------
    // BoltGroup — the bolts of one part.
    // ------------------------------------------------------------------
    class BoltGroup
    {
        /// <summary>
        /// The part's name with any trailing parenthesised suffix removed by ScanBolts.
        /// </summary>
        public string PartName;
        public readonly List<Bolt> Bolts = new List<Bolt>();
    }

    // ------------------------------------------------------------------
    // Bolt — one "Screw" FSM; tightness is read live.
    // ------------------------------------------------------------------
    class Bolt
    {
        /// <summary>
        /// The GameObject that carries the Screw FSM; ScanBolts groups it under that object's
        /// parent.
        /// </summary>
        public readonly GameObject Go;
        readonly FsmFloat _tightness;
        readonly FsmFloat _boltSize;

        public Bolt(GameObject go, FsmFloat tightness, FsmFloat boltSize)
        {
            Go = go;
            _tightness = tightness;
            _boltSize = boltSize;
        }

        /// <summary>
        /// Read live from the FSM: a tightness of 8 or more is tight, so 7.9 still counts as loose.
        /// </summary>
        public bool IsTight => _tightness.Value >= 8f;

        // The step size in mm, as HudSizeReadout computes it.
        public string SizeText
        {
            get
            {
                if (_boltSize == null) return "";
                // BoltSize holds the size divided by ten: 1.0 gives a step of 10 and the label
                // "10", and 0.8 gives "8".
                float step = _boltSize.Value * 10f;
                // A value of 0.65 gives a step of 6.5, which gets no label; the 0.01 tolerance
                // absorbs float error in 0.65 × 10.
                if (Mathf.Abs(step - 6.5f) < 0.01f) return "";
                int size = Mathf.RoundToInt(step);
                // A size of zero or less, for example from a BoltSize of 0, also gives an empty
                // label.
                return size > 0 ? size.ToString() : "";
            }
        }
    }
}
