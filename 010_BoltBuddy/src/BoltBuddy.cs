using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using HutongGames.PlayMaker;
using MSCLoader;

namespace BoltBuddy
{
    // ------------------------------------------------------------------
    // HighlightRenderer
    //
    // Attaches a single translucent overlay to each bolt GameObject and
    // toggles its active state + color as needed each frame.
    //
    // The overlay is created LAZILY the first time a highlight is requested
    // for a particular bolt — there is no upfront scene scan.
    //
    // CRITICAL: X-RAY shader forces ZTest Always so the overlay renders on
    // top of the rusty bolt model regardless of depth, but ONLY when "See
    // through walls" is enabled. Toggling the setting wipes all overlays so
    // the next Render() recreates them with the correct material.
    // ------------------------------------------------------------------
    class HighlightRenderer
    {

        // ------------------------------------------------------------------
        // Shaders, built from ShaderLab source at runtime. The color is set
        // per overlay through the _Color property.
        // ------------------------------------------------------------------

        // Bolt overlay: drawn over the geometry, ignoring depth when X-RAY.
        // Uses Transparent+1000 so it queues AFTER the normal transparent
        // bolt model, ensuring it draws on top.
        const string XRayShaderCode =
            "\nShader \"Custom/BoltBuddy_XRay\"\n" +
            "{\n" +
            "    Properties\n" +
            "    {\n" +
            "        _Color (\"Color\", Color) = (0.15,0.55,1.0,0.6)\n" +
            "    }\n" +
            "    SubShader\n" +
            "    {\n" +
            "        Tags { \"Queue\"=\"Transparent+1000\" }\n" +
            "        Pass\n" +
            "        {\n" +
            "            ZTest Always\n" +
            "            ZWrite Off\n" +
            "            Blend SrcAlpha OneMinusSrcAlpha\n" +
            "            Cull Off\n" +
            "            Color [_Color]\n" +
            "        }\n" +
            "    }\n" +
            "}";

        // Fallback used when X-RAY is off: respects depth so it draws over
        // geometry the normal way (no ZTest override).
        const string NormalShaderCode =
            "\nShader \"Custom/BoltBuddy_Normal\"\n" +
            "{\n" +
            "    Properties\n" +
            "    {\n" +
            "        _Color (\"Color\", Color) = (0.15,0.55,1.0,0.6)\n" +
            "    }\n" +
            "    SubShader\n" +
            "    {\n" +
            "        Tags { \"Queue\"=\"Transparent+100\" }\n" +
            "        Pass\n" +
            "        {\n" +
            "            ZTest LEqual\n" +
            "            ZWrite Off\n" +
            "            Blend SrcAlpha OneMinusSrcAlpha\n" +
            "            Cull Off\n" +
            "            Color [_Color]\n" +
            "        }\n" +
            "    }\n" +
            "}";

        // Text labels: font texture tinted by _Color, always drawn on top.
        const string LabelShaderCode =
            "\nShader \"Custom/BoltBuddy_Label\"\n" +
            "{\n" +
            "    Properties\n" +
            "    {\n" +
            "        _MainTex (\"Font Texture\", 2D) = \"white\" {}\n" +
            "        _Color (\"Text Color\", Color) = (1,1,1,1)\n" +
            "    }\n" +
            "    SubShader\n" +
            "    {\n" +
            "        Tags { \"Queue\"=\"Transparent+1001\" }\n" +
            "        Lighting Off Cull Off ZWrite Off ZTest Always\n" +
            "        Blend SrcAlpha OneMinusSrcAlpha\n" +
            "        Pass\n" +
            "        {\n" +
            "            Color [_Color]\n" +
            "            SetTexture [_MainTex] { combine primary, texture * primary }\n" +
            "        }\n" +
            "    }\n" +
            "}";

        UnityEngine.Material _xrayTemplate;
        UnityEngine.Material _normalTemplate;
        bool _lastSeeThrough;
        UnityEngine.Material _labelTemplate;
        Font _labelFont;

        static readonly int ColorProp = Shader.PropertyToID("_Color");

        static readonly Color[] ExtraPalette = new Color[]
        {
            new Color(1f, 0.55f, 0.1f, 0.65f),   // orange — batch #2
            new Color(0.2f, 0.95f, 0.45f, 0.65f), // green — batch #3
            new Color(0.95f, 0.3f, 0.85f, 0.65f), // pink — batch #4
            new Color(1f, 0.9f, 0.2f, 0.65f),     // yellow — batch #5
        };

        class OverlayEntry
        {
            public GameObject Go;
            public UnityEngine.Material Mat;
            public Color BaseColor;
            public bool UsedThisFrame;
        }

        readonly Dictionary<GameObject, OverlayEntry> _overlays = new Dictionary<GameObject, OverlayEntry>();
        readonly List<GameObject> _toRemove = new List<GameObject>();

        // The correct material is determined by the X-RAY / See Through Walls
        // setting at the time an overlay is created. If that setting changes
        // later, overlays are destroyed and recreated so the material is
        // always correct.
        UnityEngine.Material GetTemplate(bool seeThrough)
        {
            if (_xrayTemplate == null)
            {
                _xrayTemplate = new UnityEngine.Material(XRayShaderCode);
                _normalTemplate = new UnityEngine.Material(NormalShaderCode);

                bool xraySupported = _xrayTemplate.shader != null && _xrayTemplate.shader.isSupported;
                ModConsole.Print("[BoltBuddy] X-ray shader supported: " + xraySupported);

                if (!xraySupported)
                {
                    // Fall back to a plain transparent diffuse shader if the
                    // runtime rejected our shader.
                    Shader fallback = Shader.Find("Transparent/Diffuse");
                    if (fallback != null)
                    {
                        _xrayTemplate = new UnityEngine.Material(fallback);
                        _normalTemplate = new UnityEngine.Material(fallback);
                        ModConsole.Print("[BoltBuddy] Using fallback shader Transparent/Diffuse.");
                    }
                }
            }

            return seeThrough ? _xrayTemplate : _normalTemplate;
        }

        // ------------------------------------------------------------------
        // Hide ALL overlays. Overlays are retained (not destroyed) so
        // re-enabling is instant.
        // ------------------------------------------------------------------
        public void HideAll()
        {
            foreach (var kv in _overlays)
            {
                var entry = kv.Value;
                if (entry.Go != null) entry.Go.SetActive(false);
            }
            // Hide size labels too, so nothing lags across a mode change.
            foreach (var kv in _sizeLabels)
            {
                var e = kv.Value;
                if (e.Go != null) e.Go.SetActive(false);
            }
        }

        void PlaceLabel(LabelEntry entry, string text, Vector3 worldPos, Color color, Camera cam, Vector3 camPos)
        {
            entry.UsedThisFrame = true;
            if (!entry.Go.activeSelf) entry.Go.SetActive(true);
            if (entry.Text.text != text) entry.Text.text = text;

            entry.Go.transform.position = worldPos;
            if (cam != null)
            {
                entry.Go.transform.rotation = cam.transform.rotation;
                // Keep a constant on-screen size: scale with distance so the label
                // reads the same size near or far.
                float scale = Mathf.Clamp(Vector3.Distance(camPos, worldPos) * 0.28f, 0.35f, 1.4f);
                entry.Go.transform.localScale = Vector3.one * scale;
            }
            if (_labelFont != null && _labelFont.material != null)
                entry.Mat.mainTexture = _labelFont.material.mainTexture;
            entry.Mat.SetColor(ColorProp, color);
        }

        // ------------------------------------------------------------------
        // Render — call once per frame
        // ------------------------------------------------------------------
        public void Render(IList<BoltGroup> jobs, IList<BoltGroup> allUntight)
        {
            bool seeThrough = BoltBuddyMod.SettingSeeThrough.GetValue();

            // Material depends on the x-ray setting; rebuild overlays when it changes.
            if (seeThrough != _lastSeeThrough)
            {
                DestroyAllOverlays();
                _lastSeeThrough = seeThrough;
            }

            // Mark all overlays unused so we can hide the ones whose bolt
            // didn't get one this frame.
            foreach (var kv in _overlays) kv.Value.UsedThisFrame = false;

            Color mainColor = BoltBuddyMod.SettingColor.GetValue();
            float pulse = BoltBuddyMod.SettingPulse.GetValue()
                ? Mathf.SmoothStep(0.35f, 1f, Mathf.Sin(Time.time * 6f) * 0.5f + 0.5f)
                : 1f;

            // Faint backdrop: every other untight bolt so you can see the total count.
            if (allUntight != null)
            {
                Color dim = mainColor; dim.a *= 0.45f;
                for (int gi = 0; gi < allUntight.Count; gi++)
                    RenderGroup(allUntight[gi], dim, seeThrough, 1f);
            }

            // The jobs, each in its own color; the first remains the main color.
            for (int ji = 0; ji < jobs.Count; ji++)
            {
                Color col = ji == 0 ? mainColor : ExtraPalette[(ji - 1) % ExtraPalette.Length];
                RenderGroup(jobs[ji], col, seeThrough, pulse);
            }

            UpdateLabels(jobs, allUntight);

            // Hide overlays not used this frame; drop those whose bolt is gone.
            _toRemove.Clear();
            foreach (var kv in _overlays)
            {
                var entry = kv.Value;
                if (kv.Key == null || entry.Go == null) { UnityEngine.Object.Destroy(entry.Mat); _toRemove.Add(kv.Key); continue; }
                if (!entry.UsedThisFrame && entry.Go.activeSelf)
                    entry.Go.SetActive(false);
            }
            for (int i = 0; i < _toRemove.Count; i++) _overlays.Remove(_toRemove[i]);
        }

        void RenderGroup(BoltGroup g, Color groupColor, bool seeThrough, float pulseMul)
        {
            for (int k = 0; k < g.Bolts.Count; k++)
            {
                var bolt = g.Bolts[k];
                if (bolt.Go == null || !bolt.Go.activeInHierarchy || bolt.IsTight) continue;

                var entry = GetOrCreateOverlay(bolt.Go, groupColor, seeThrough);
                if (entry == null) continue;
                entry.UsedThisFrame = true;

                if (!entry.Go.activeSelf) entry.Go.SetActive(true);

                Color c = entry.BaseColor;
                c.a *= pulseMul;
                entry.Mat.SetColor(ColorProp, c);
            }
        }

        OverlayEntry GetOrCreateOverlay(GameObject bolt, Color color, bool seeThrough)
        {
            OverlayEntry entry;
            if (_overlays.TryGetValue(bolt, out entry))
            {
                entry.BaseColor = color;
                return entry;
            }

            // Fresh material per overlay (so per-color tint is independent).
            var mat = new UnityEngine.Material(GetTemplate(seeThrough));

            // The overlay is a separate child object with its own renderer, so
            // the bolt's own material is never touched and checkers still read
            // the original shader by reference.
            GameObject overlay;
            var boltMesh = bolt.GetComponentInChildren<MeshFilter>();
            if (boltMesh != null && boltMesh.sharedMesh != null)
            {
                // A slightly enlarged copy of the bolt's own mesh, childed to
                // the mesh so it follows the bolt exactly.
                overlay = new GameObject("BoltBuddy_Overlay");
                overlay.transform.SetParent(boltMesh.transform, false);
                overlay.transform.localPosition = Vector3.zero;
                overlay.transform.localRotation = Quaternion.identity;
                overlay.transform.localScale = Vector3.one * 1.06f;
                var overlayMesh = overlay.AddComponent<MeshFilter>();
                overlayMesh.sharedMesh = boltMesh.sharedMesh;
                var mr = overlay.AddComponent<MeshRenderer>();
                mr.material = mat;
                mr.shadowCastingMode = ShadowCastingMode.Off;
                mr.receiveShadows = false;
            }
            else
            {
                overlay = GameObject.CreatePrimitive(PrimitiveType.Sphere);
                overlay.name = "BoltBuddy_Overlay";
                var col = overlay.GetComponent<Collider>();
                if (col != null) UnityEngine.Object.DestroyImmediate(col);
                overlay.transform.SetParent(bolt.transform, false);
                overlay.transform.localPosition = Vector3.zero;
                overlay.transform.localScale = Vector3.one * 0.022f;
                overlay.GetComponent<UnityEngine.Renderer>().material = mat;
            }
            overlay.layer = 0;

            entry = new OverlayEntry { Go = overlay, Mat = mat, BaseColor = color };
            _overlays.Add(bolt, entry);
            return entry;
        }

        void DestroyAllOverlays()
        {
            foreach (var kv in _overlays)
            {
                if (kv.Value.Go != null) UnityEngine.Object.Destroy(kv.Value.Go);
                UnityEngine.Object.Destroy(kv.Value.Mat);
            }
            _overlays.Clear();
        }

        // ------------------------------------------------------------------
        // Floating labels: the bolt's step size over each untightened bolt.
        // Created lazily, pooled and reused — never a per-frame allocation.
        // ------------------------------------------------------------------
        class LabelEntry
        {
            public GameObject Go;
            public TextMesh Text;
            public UnityEngine.Material Mat;
            public bool UsedThisFrame;
        }

        readonly Dictionary<GameObject, LabelEntry> _sizeLabels = new Dictionary<GameObject, LabelEntry>();
        readonly List<GameObject> _labelsToRemove = new List<GameObject>();

        void UpdateLabels(IList<BoltGroup> jobs, IList<BoltGroup> allUntight)
        {
            bool showLabels = BoltBuddyMod.SettingLabels.GetValue();
            float maxDist = BoltBuddyMod.SettingLabelDistance.GetValue();
            Color mainColor = BoltBuddyMod.SettingColor.GetValue();
            var cam = Camera.main;
            Vector3 camPos = cam != null ? cam.transform.position : Vector3.zero;

            // Size numbers: the target bolts in their job colors, then every
            // other untight bolt in the main color.
            foreach (var kv in _sizeLabels) kv.Value.UsedThisFrame = false;
            if (showLabels)
            {
                for (int ji = 0; ji < jobs.Count; ji++)
                {
                    Color col = ji == 0 ? mainColor : ExtraPalette[(ji - 1) % ExtraPalette.Length];
                    col.a = 1f; // text itself stays fully readable
                    LabelGroup(jobs[ji], col, cam, camPos, maxDist);
                }
                if (allUntight != null)
                {
                    Color rest = mainColor;
                    rest.a = 1f;
                    for (int gi = 0; gi < allUntight.Count; gi++)
                        LabelGroup(allUntight[gi], rest, cam, camPos, maxDist);
                }
            }
            HideUnused(_sizeLabels);
        }

        void LabelGroup(BoltGroup g, Color color, Camera cam, Vector3 camPos, float maxDist)
        {
            for (int k = 0; k < g.Bolts.Count; k++)
            {
                var bolt = g.Bolts[k];
                if (bolt.Go == null || !bolt.Go.activeInHierarchy) continue;
                Vector3 pos = bolt.Go.transform.position;
                if (bolt.IsTight) continue; // never mark a bolt you already tightened
                if (Vector3.Distance(camPos, pos) > maxDist) continue;

                // Size above the bolt.
                string sizeText = bolt.SizeText;
                if (sizeText.Length == 0) continue;
                var sz = GetOrCreateLabel(_sizeLabels, bolt.Go, 42);
                if (sz != null) PlaceLabel(sz, sizeText, pos + Vector3.up * 0.035f, color, cam, camPos);
            }
        }

        // ------------------------------------------------------------------
        // Part labels — drawn with immediate-mode GUI, with a dark outline so
        // they stay readable on any background.
        // ------------------------------------------------------------------
        GUIStyle _partStyle;

        // Must be called from within OnGUI, since GUI.Label only works inside
        // a GUI pass.
        public void DrawPartNames(IList<BoltGroup> jobs)
        {
            var cam = Camera.main;
            if (cam == null) return;

            if (_partStyle == null)
            {
                _partStyle = new GUIStyle(GUI.skin.label);
                _partStyle.fontSize = 16;
                _partStyle.fontStyle = FontStyle.Bold;
                _partStyle.alignment = TextAnchor.MiddleCenter;
            }
            float maxDist = BoltBuddyMod.SettingLabelDistance.GetValue() + 2f;
            Color mainColor = BoltBuddyMod.SettingColor.GetValue();

            for (int ji = 0; ji < jobs.Count; ji++)
            {
                var g = jobs[ji];
                Color col = ji == 0 ? mainColor : ExtraPalette[(ji - 1) % ExtraPalette.Length];
                col.a = 1f;

                // Centroid of the group's live bolts.
                Vector3 c = Vector3.zero;
                int n = 0;
                for (int k = 0; k < g.Bolts.Count; k++)
                {
                    var bolt = g.Bolts[k];
                    if (bolt.Go == null || !bolt.Go.activeInHierarchy) continue;
                    c += bolt.Go.transform.position; n++;
                }
                if (n == 0) continue;
                c /= n;
                if (Vector3.Distance(cam.transform.position, c) > maxDist) continue;

                Vector3 sp = cam.WorldToScreenPoint(c + Vector3.up * 0.14f);
                if (sp.z <= 0) continue;
                var rect = new Rect(sp.x - 100f, Screen.height - sp.y - 12f, 200f, 24f);

                GUI.color = new Color(0f, 0f, 0f, 0.9f);
                GUI.Label(new Rect(rect.x + 1f, rect.y + 1f, rect.width, rect.height), g.PartName, _partStyle);
                GUI.Label(new Rect(rect.x - 1f, rect.y - 1f, rect.width, rect.height), g.PartName, _partStyle);
                GUI.color = col;
                GUI.Label(rect, g.PartName, _partStyle);
                GUI.color = Color.white;
            }
        }

        LabelEntry GetOrCreateLabel(Dictionary<GameObject, LabelEntry> dict, GameObject key, int fontSize)
        {
            LabelEntry entry;
            if (dict.TryGetValue(key, out entry)) return entry;
            if (_labelFont == null)
            {
                _labelFont = Resources.GetBuiltinResource<Font>("Arial.ttf");
                if (_labelFont == null) return null;
            }
            if (_labelTemplate == null) _labelTemplate = new UnityEngine.Material(LabelShaderCode);

            var go = new GameObject("BoltBuddy_Label");
            go.layer = 0;
            var tm = go.AddComponent<TextMesh>();
            tm.font = _labelFont;
            tm.fontSize = fontSize;
            tm.characterSize = 0.01f; // world units per unit; distance scaling handles the rest
            tm.anchor = TextAnchor.MiddleCenter;
            tm.fontStyle = FontStyle.Bold;

            var mat = new UnityEngine.Material(_labelTemplate);
            go.GetComponent<MeshRenderer>().material = mat;

            entry = new LabelEntry { Go = go, Text = tm, Mat = mat };
            dict.Add(key, entry);
            return entry;
        }

        void HideUnused(Dictionary<GameObject, LabelEntry> dict)
        {
            _labelsToRemove.Clear();
            foreach (var kv in dict)
            {
                var e = kv.Value;
                if (kv.Key == null || e.Go == null) { if (e.Go != null) UnityEngine.Object.Destroy(e.Go); UnityEngine.Object.Destroy(e.Mat); _labelsToRemove.Add(kv.Key); continue; }
                if (!e.UsedThisFrame && e.Go.activeSelf) e.Go.SetActive(false);
            }
            for (int i = 0; i < _labelsToRemove.Count; i++) dict.Remove(_labelsToRemove[i]);
        }
    }

    // ------------------------------------------------------------------
    // HudSizeReadout
    //
    // Hooks the wrench raycast FSM ("Check") and, when it reaches its size
    // states, writes the bolt's step size into the GUIinteraction prompt,
    // e.g. "Size 10". Injection is retried every 2 seconds and given up
    // after 15 failed attempts.
    // ------------------------------------------------------------------
    class HudSizeReadout
    {
        const string RaycastPath = "PLAYER/Pivot/AnimPivot/Camera/FPSCamera/2Spanner/Raycast";

        FsmFloat _boltSize;
        FsmFloat _toolWrenchSize;
        FsmString _guiInteraction;

        bool _injected;
        bool _failed;
        int _attempts;
        float _retryAt;

        public void Update()
        {
            if (_injected || _failed) return;
            if (Time.time < _retryAt) return;
            TryInject();
        }

        void TryInject()
        {
            if (_injected) return;
            if (_toolWrenchSize == null)
            {
                _toolWrenchSize = PlayMakerGlobals.Instance.Variables.FindFsmFloat("ToolWrenchSize");
                _guiInteraction = PlayMakerGlobals.Instance.Variables.FindFsmString("GUIinteraction");
            }
            if (_toolWrenchSize == null || _guiInteraction == null) return;
            if (_toolWrenchSize.Value == 0f) return; // no tool size cached yet

            try
            {
                var node = GameObject.Find(RaycastPath);
                if (node == null)
                {
                    Defer();
                    return;
                }

                PlayMakerFSM raycast = null;
                PlayMakerFSM[] fsms = node.GetComponents<PlayMakerFSM>();
                for (int i = 0; i < fsms.Length; i++)
                {
                    if (fsms[i] != null && fsms[i].FsmName == "Check") { raycast = fsms[i]; break; }
                }
                if (raycast == null || raycast.Fsm == null)
                {
                    Defer();
                    return;
                }

                FsmVariables vars = raycast.FsmVariables;
                if (vars == null)
                {
                    Defer();
                    return;
                }
                _boltSize = vars.FindFsmFloat("BoltSize");
                if (_boltSize == null)
                {
                    Defer();
                    return;
                }

                // Hook "State 1" and "State 2".
                int hooked = 0;
                if (InjectIntoState(raycast.Fsm, "State 1", OnBoltChecked)) hooked++;
                if (InjectIntoState(raycast.Fsm, "State 2", OnBoltChecked)) hooked++;

                if (hooked == 0)
                {
                    // Fall back: hook every state of the FSM.
                    var states = raycast.Fsm.States;
                    if (states != null)
                    {
                        for (int s = 0; s < states.Length; s++)
                        {
                            if (states[s] == null) continue;
                            if (InjectIntoState(raycast.Fsm, states[s].Name, OnBoltChecked)) hooked++;
                        }
                    }
                }

                if (hooked > 0)
                {
                    _injected = true;
                    ModConsole.Print("[BoltBuddy] HUD size readout active.");
                }
                else
                {
                    Defer();
                }
            }
            catch (System.Exception ex)
            {
                Defer();
                if (_failed) ModConsole.Error("[BoltBuddy] HUD readout gave up after repeated errors: " + ex.Message);
            }
        }

        void Defer()
        {
            _attempts++;
            _retryAt = Time.time + 2f;
            if (_attempts >= 15) _failed = true;
        }

        static bool InjectIntoState(HutongGames.PlayMaker.Fsm fsm, string stateName, Action cb)
        {
            var states = fsm.States;
            if (states == null) return false;
            for (int i = 0; i < states.Length; i++)
            {
                var state = states[i];
                if (state == null || state.Name != stateName) continue;
                var actions = new List<FsmStateAction>(state.Actions);
                actions.Insert(0, new HookAction { Hook = cb });
                state.Actions = actions.ToArray();
                return true;
            }
            return false;
        }

        class HookAction : FsmStateAction
        {
            public Action Hook;
            public override void OnEnter()
            {
                if (Hook != null) Hook();
                Finish();
            }
        }

        void OnBoltChecked()
        {
            if (!BoltBuddyMod.SettingHudSize.GetValue()) return;
            if (_boltSize == null || _toolWrenchSize == null || _guiInteraction == null) return;

            float step = _boltSize.Value * 10f; // same factor as the tool size below
            if (Mathf.Abs(step - 6.5f) < 0.01f) return;
            int size = Mathf.RoundToInt(step);
            if (size <= 0) return;

            int toolSize = Mathf.RoundToInt(_toolWrenchSize.Value * 10f);
            if (BoltBuddyMod.SettingHudOnlyWrongTool.GetValue() && size == toolSize) return;

            _guiInteraction.Value = "Size " + size;
        }
    }
}
