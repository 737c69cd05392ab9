/*
 * Shows an in-game window of car condition and tuning values read live from PlayMaker FSM
 * variables. OnLoad fills fixed lists of FsmVariableDetails, each naming an object path suffix and
 * a variable name. Update toggles the window with a keybind. While the window is open in level 3,
 * Update calls GetCarStatus once at first and then about every second. GetCarStatus walks every
 * FSM, binds each unbound entry to a live variable reference, and discovers wear and damage
 * entries by variable name. OnGUI draws a modal window whose Wear and Tuning pages format those
 * bound values on every frame through DisplayLabel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;
using MSCLoader;
using UnityEngine;

namespace EngineInfo
{
    /// <summary>
    /// One display row: where to find a variable (GameObject is matched as a path suffix, or is an
    /// object name for discovered wear and damage rows), the label to show, and the FSM variable
    /// name to look up.
    /// </summary>
    public class FsmVariableDetails
    {
        public string GameObject;
        public string DisplayName;
        public string VariableName;
        /// <summary>
        /// Live reference to the FSM variable, stored so each frame reads the current value without
        /// searching again; null until GetCarStatus finds a match, and shown as "(Not found)" while
        /// null.
        /// </summary>
        public NamedVariable NamedVariable;

        public FsmVariableDetails(string gameObject, string displayName, string variableName)
        {
            GameObject = gameObject;
            DisplayName = displayName;
            VariableName = variableName;
        }
    }

    public class EngineInfo : Mod
    {
        /// <summary>
        /// Kept in step with the global PlayerInMenu flag by toggleGUI, so opening the window also
        /// sets that flag.
        /// </summary>
        private bool _guiShow;
        private bool _showWearPage = true;
        private bool _showTuningPage;
        private float _timer;
        /// <summary>
        /// Computed once from the screen size at construction and then fixed, so it does not follow
        /// later resolution changes; at 1920x1080 the window sits at x 660, y 240, which centres
        /// the 600 width horizontally.
        /// </summary>
        private readonly Rect _mainGui = new Rect(UnityEngine.Screen.width / 2 - 300, UnityEngine.Screen.height / 2 - 300, 600, 650);

        /// <summary>
        /// Default binding is F with LeftControl; it is registered with the loader in OnLoad.
        /// </summary>
        private readonly Keybind _showWearGuiKeybind = new Keybind("EngineInfoGuyKey", "EngineInfo Gui", KeyCode.F, KeyCode.LeftControl);
        readonly List<FsmVariableDetails> _tuningElements = new List<FsmVariableDetails>();
        readonly List<FsmVariableDetails> _wheelElements = new List<FsmVariableDetails>();
        readonly List<FsmVariableDetails> _suspensionElements = new List<FsmVariableDetails>();
        readonly List<FsmVariableDetails> _fluidElements = new List<FsmVariableDetails>();
        readonly FsmVariableDetails _battery = new FsmVariableDetails("Battery", "Battery", "Charge");
        readonly List<FsmVariableDetails> _dirtElements = new List<FsmVariableDetails>();

        /// <summary>
        /// Wear rows found at run time, keyed by part name so repeated scans update one row per key
        /// instead of adding duplicates; damagedElements works the same way for Damaged flags.
        /// </summary>
        Dictionary<string, FsmVariableDetails> wearElements = new Dictionary<string, FsmVariableDetails>();
        /// <summary>
        /// Replaced by a new sorted copy at the end of each GetCarStatus call; the pages draw from
        /// these lists, not from the dictionaries.
        /// </summary>
        List<FsmVariableDetails> wearElementsSorted = new List<FsmVariableDetails>();
        Dictionary<string, FsmVariableDetails> damagedElements = new Dictionary<string, FsmVariableDetails>();
        List<FsmVariableDetails> damagedElementsSorted = new List<FsmVariableDetails>();
        private float _updatePeriod = 1;

        /// <summary>
        /// Set the first time the window is shown in level 3 and not cleared anywhere here, so only
        /// that first opening gets an immediate scan; later openings wait for the timer.
        /// </summary>
        private bool _motorStatusRead;

        private GUIStyle _textStyle;
        private GUIStyle _valueStyle;

        public override string ID => "EngineInfo";
        public override string Name => "EngineInfo";
        public override string Author => "ModAuthor (original: FirstAuthor)";
        public override string Version => "1.4.0";

        /// <summary>
        /// Only declares what to look for; nothing is bound here. Rows are drawn in the order they
        /// are added, so reordering these calls reorders the window.
        /// </summary>
        public override void OnLoad()
        {
            // Fluid rows are matched on whole trailing path segments, so "Radiator" does not also
            // match an object named "Racing Radiator".
            _fluidElements.Add(new FsmVariableDetails("Racing Radiator", "Racing Radiator Water", "Water"));
            _fluidElements.Add(new FsmVariableDetails("Radiator", "Radiator Water", "Water"));
            _fluidElements.Add(new FsmVariableDetails("Database/DatabaseMechanics/FuelTank", "Fuel", "FuelLevel"));
            _fluidElements.Add(new FsmVariableDetails("Database/DatabaseMotor/Oilpan", "Oil", "Oil"));
            _fluidElements.Add(new FsmVariableDetails("BrakeMasterCylinder", "Brake Fluid F", "BrakeFluidF"));
            _fluidElements.Add(new FsmVariableDetails("BrakeMasterCylinder", "Brake Fluid R", "BrakeFluidR"));
            _fluidElements.Add(new FsmVariableDetails("ClutchMasterCylinder", "Clutch Fluid", "ClutchFluid"));
            _dirtElements.Add(new FsmVariableDetails("Database/DatabaseMotor/Oilpan", "Oil Contamination", "OilContamination"));
            _dirtElements.Add(new FsmVariableDetails("Database/PartsStatus/Oilfilter", "Oil Filter Dirtiness", "Dirt"));
            _dirtElements.Add(new FsmVariableDetails("Database/DatabaseMotor/Carburator", "Stock Carb. Dirtiness", "Dirt"));


            _wheelElements.Add(new FsmVariableDetails("wheelFL", "Wheel FL", "Health"));
            _wheelElements.Add(new FsmVariableDetails("wheelFR", "Wheel FR", "Health"));
            _wheelElements.Add(new FsmVariableDetails("wheelRL", "Wheel RL", "Health"));
            _wheelElements.Add(new FsmVariableDetails("wheelRR", "Wheel RR", "Health"));


            _suspensionElements.Add(new FsmVariableDetails("wheelFL", "Suspension FL Angle", "Rotation"));
            _suspensionElements.Add(new FsmVariableDetails("wheelFR", "Suspension FR Angle", "Rotation"));
            _suspensionElements.Add(new FsmVariableDetails("wheelRL", "Suspension RL Angle", "Rotation"));
            _suspensionElements.Add(new FsmVariableDetails("wheelRR", "Suspension RR Angle", "Rotation"));


            _tuningElements.Add(new FsmVariableDetails("RockerShaft", "Cylinder 1 Exhaust", "cyl1exhaust"));
            _tuningElements.Add(new FsmVariableDetails("RockerShaft", "Cylinder 2 Exhaust", "cyl2exhaust"));
            _tuningElements.Add(new FsmVariableDetails("RockerShaft", "Cylinder 3 Exhaust", "cyl3exhaust"));
            _tuningElements.Add(new FsmVariableDetails("RockerShaft", "Cylinder 4 Exhaust", "cyl4exhaust"));
            _tuningElements.Add(new FsmVariableDetails("RockerShaft", "Cylinder 1 Intake", "cyl1intake"));
            _tuningElements.Add(new FsmVariableDetails("RockerShaft", "Cylinder 2 Intake", "cyl2intake"));
            _tuningElements.Add(new FsmVariableDetails("RockerShaft", "Cylinder 3 Intake", "cyl3intake"));
            _tuningElements.Add(new FsmVariableDetails("RockerShaft", "Cylinder 4 Intake", "cyl4intake"));
            _tuningElements.Add(new FsmVariableDetails("Distributor", "Distributor Spark Angle", "SparkAngle"));
            _tuningElements.Add(new FsmVariableDetails("Carburator", "Carburetor Adjust", "IdleAdjust"));
            _tuningElements.Add(new FsmVariableDetails("Twin Carburators", "Twin Carburetor Adjust", "IdleAdjust"));
            _tuningElements.Add(new FsmVariableDetails("Racing Carburators", "Racing Carb. Adjust 1", "Adjust1"));
            _tuningElements.Add(new FsmVariableDetails("Racing Carburators", "Racing Carb. Adjust 2", "Adjust2"));
            _tuningElements.Add(new FsmVariableDetails("Racing Carburators", "Racing Carb. Adjust 3", "Adjust3"));
            _tuningElements.Add(new FsmVariableDetails("Racing Carburators", "Racing Carb. Adjust 4", "Adjust4"));
            _tuningElements.Add(new FsmVariableDetails("CamshaftGear", "Camshaft Gear Alignment", "Angle"));
            _tuningElements.Add(new FsmVariableDetails("SteeringRod_FL", "Steering FL Alignment", "Alignment"));
            _tuningElements.Add(new FsmVariableDetails("SteeringRod_FR", "Steering FR Alignment", "Alignment"));
            _tuningElements.Add(new FsmVariableDetails("Gears", "Gear Ratio", "FinalGear"));

            Keybind.Add(this, _showWearGuiKeybind);
        }

        /// <summary>
        /// Builds the slash-separated path from the root down to this transform, for example
        /// "Database/DatabaseMotor/Oilpan" for Oilpan under DatabaseMotor under Database.
        /// </summary>
        private static string GetGameObjectPath(Transform transform)
        {
            string path = transform.name;
            while (transform.parent != null)
            {
                transform = transform.parent;
                path = transform.name + "/" + path;
            }
            return path;
        }

        public override void Update()
        {
            if (_showWearGuiKeybind.GetKeybindDown())
            {
                toggleGUI();
            }

            // Scanning happens only while the window is visible, so a closed window costs no FSM
            // search.
            if (_guiShow && Application.loadedLevel == 3)
            {
                if (!_motorStatusRead)
                {
                    _motorStatusRead = true;
                    GetCarStatus();
                }

                // The timer keeps its value while the window is closed, so the first periodic scan
                // after reopening can come early.
                _timer += Time.deltaTime;
                if (_timer > _updatePeriod)
                {
                    GetCarStatus();

                    _timer = 0;
                }
            }
        }


        public override void OnGUI()
        {
            GUI.backgroundColor = Color.black;

            // Styles are rebuilt on each OnGUI call because GUI.skin can only be read during GUI
            // events; DisplayLabel relies on these fields being set before the window callback
            // runs.
            _textStyle = new GUIStyle(GUI.skin.GetStyle("Label"));
            _textStyle.alignment = TextAnchor.MiddleLeft;
            _textStyle.normal.textColor = Color.green;

            _valueStyle = new GUIStyle(GUI.skin.GetStyle("Label"));
            _valueStyle.alignment = TextAnchor.MiddleRight;
            _valueStyle.normal.textColor = Color.green;

            if (Application.loadedLevel == 3 && _guiShow)
                GUI.ModalWindow(1, _mainGui, EngineInfoGui, "<color=green><b>Engine Info  v" + Version + "</b></color>");
        }

        /// <summary>
        /// Draws a label and its right-aligned value in the next column, in a row 25 high; callers
        /// step rows by 20. The value is "(Not found)" when unbound, editFunc's text when the
        /// variable is an FsmFloat and editFunc is given, and otherwise the variable's own
        /// ToString.
        /// </summary>
        private void DisplayLabel(FsmVariableDetails fsm, int left, int offset, int widthName, int widthVal, Func<float, string> editFunc)
        {
            GUI.Label(new Rect(left, offset, widthName, 25), fsm.DisplayName, _textStyle);
            string val = "(Not found)";
            if (fsm.NamedVariable != null)
            {
                if (editFunc != null && fsm.NamedVariable is FsmFloat)
                {
                    val = editFunc(((FsmFloat)fsm.NamedVariable).Value);
                }
                else
                {
                    val = fsm.NamedVariable.ToString();
                }
            }

            GUI.Label(new Rect(left + widthName, offset, widthVal, 25), val, _valueStyle);
        }


        private void toggleGUI()
        {
            // Opening is refused while another menu already holds PlayerInMenu, but closing is
            // always allowed; the flag is then written to match the new state.
            if (!_guiShow && FsmVariables.GlobalVariables.FindFsmBool("PlayerInMenu").Value)
                return;
            _guiShow = !_guiShow;
            FsmVariables.GlobalVariables.FindFsmBool("PlayerInMenu").Value = _guiShow;
        }

        private void EngineInfoGui(int id)
        {
            // Returns at once after closing, so no page is drawn in the same call once the window
            // is hidden.
            if (GUI.Button(new Rect(_mainGui.width - 70, 10, 60, 30), "Close"))
            {
                toggleGUI();
                return;
            }

            if (GUI.Button(new Rect(10, 10, 60, 30), "Wear"))
            {
                _showWearPage = true;
                _showTuningPage = false;
            }

            if (GUI.Button(new Rect(80, 10, 60, 30), "Tuning"))
            {
                _showWearPage = false;
                _showTuningPage = true;
            }


            if (_showWearPage)
                ShowWearPage();
            if (_showTuningPage)
                ShowTuningPage();
        }


        private void ShowTuningPage()
        {
            var offset = 40;

            foreach (var fsm in _fluidElements)
            {
                // Left column, top to bottom: fluids, a blank row, battery, a blank row, then dirt
                // levels.
                DisplayLabel(fsm, 20, offset, 150, 100, floatVal => floatVal.ToString("0.000") + " L");
                offset += 20;
            }

            offset += 20;
            // The raw value is divided by 10 before display, for example 126 becomes "12.600 V".
            DisplayLabel(_battery, 20, offset, 150, 100, floatVal => (floatVal / 10).ToString("0.000") + " V");
            offset += 20;
            offset += 20;

            foreach (var fsm in _dirtElements)
            {
                DisplayLabel(fsm, 20, offset, 150, 100, floatVal => floatVal.ToString("0.00") + " %");
                offset += 20;
            }

            // Tuning values start a second column at x 320, back at the top row.
            offset = 40;
            foreach (var fsm in _tuningElements)
            {
                DisplayLabel(fsm, 320, offset, 150, 100, floatVal => floatVal.ToString("0.000"));
                offset += 20;
            }
        }


        private void ShowWearPage()
        {
            var offset = 40;

            foreach (var fsm in wearElementsSorted)
            {
                // This part's value is shown inverted, for example a raw 30 is shown as "70.00 %".
                if (fsm.DisplayName.Equals("AlternatorBelt"))
                {
                    DisplayLabel(fsm, 20, offset, 150, 100, floatVal => (100 - floatVal).ToString("0.00") + " %");
                }
                else
                {
                    DisplayLabel(fsm, 20, offset, 150, 100, floatVal => floatVal.ToString("0.00") + " %");
                }

                offset += 20;
            }

            offset += 20;

            foreach (var fsm in _wheelElements)
            {
                DisplayLabel(fsm, 20, offset, 150, 100, floatVal => floatVal.ToString("0.00") + " %");
                offset += 20;
            }

            offset += 20;

            foreach (var fsm in _suspensionElements)
            {
                // No formatter is passed, so the bound FsmVector3 is shown with its own ToString.
                DisplayLabel(fsm, 20, offset, 150, 100, null);
                offset += 20;
            }

            // The right column lists only parts whose Damaged flag is currently true, packed with
            // no gaps.
            offset = 40;
            foreach (var fsm in damagedElementsSorted)
            {
                // The cast holds because damagedElements only ever receives FindFsmBool results.
                if (fsm.NamedVariable != null && ((FsmBool)fsm.NamedVariable).Value)
                {
                    GUI.Label(new Rect(320, offset, 200, 25), fsm.DisplayName + ": Damaged", _valueStyle);
                    offset += 20;
                }
            }
        }


        private void emptyValues()
        {
            foreach (var wearElement in wearElements.Values)
            {
                wearElement.NamedVariable = null;
            }

            foreach (var dirtElement in _dirtElements)
            {
                dirtElement.NamedVariable = null;
            }

            foreach (var wheelElement in _wheelElements)
            {
                wheelElement.NamedVariable = null;
            }

            foreach (var suspensionElement in _suspensionElements)
            {
                suspensionElement.NamedVariable = null;
            }

            foreach (var fluidElement in _fluidElements)
            {
                fluidElement.NamedVariable = null;
            }

            foreach (var tuningElement in _tuningElements)
            {
                tuningElement.NamedVariable = null;
            }

            _battery.NamedVariable = null;
        }


        private void GetCarStatus()
        {
            // Checks every FSM against every row. A fixed row is bound only while it is still
            // null, so the first matching FSM in list order keeps it, unless the variable lookup
            // returned null, in which case a later match can still fill it. Discovered wear and
            // damage rows are rebound on every call.
            foreach (PlayMakerFSM fsm in PlayMakerFSM.FsmList)
            {
                if ("Condition".Equals(fsm.FsmName))
                    foreach (FsmVariableDetails wheelElement in _wheelElements)
                    {
                        // Plain suffix matching, so "wheelFL" matches any path ending in those
                        // characters, whatever its parent objects are.
                        if (GetGameObjectPath(fsm.gameObject.transform).EndsWith(wheelElement.GameObject) && wheelElement.NamedVariable == null)
                            wheelElement.NamedVariable = fsm.FsmVariables.FindFsmFloat(wheelElement.VariableName);
                    }

                if ("Data".Equals(fsm.FsmName))
                {
                    foreach (FsmVariableDetails suspensionElement in _suspensionElements)
                    {
                        if (GetGameObjectPath(fsm.gameObject.transform).EndsWith(suspensionElement.GameObject) && suspensionElement.NamedVariable == null)
                            suspensionElement.NamedVariable = fsm.FsmVariables.FindFsmVector3(suspensionElement.VariableName);
                    }
                    foreach (FsmVariableDetails tuningElement in _tuningElements)
                    {
                        if (GetGameObjectPath(fsm.gameObject.transform).EndsWith(tuningElement.GameObject) && tuningElement.NamedVariable == null)
                            tuningElement.NamedVariable = fsm.FsmVariables.FindFsmFloat(tuningElement.VariableName);
                    }
                    foreach (FsmVariableDetails fluidElement in _fluidElements)
                    {
                        // Prefixing both sides with "/" forces a match on whole segments, for
                        // example "/Car/Racing Radiator" does not end with "/Radiator".
                        if (("/" + GetGameObjectPath(fsm.gameObject.transform)).EndsWith("/" + fluidElement.GameObject) && fluidElement.NamedVariable == null)
                            fluidElement.NamedVariable = fsm.FsmVariables.FindFsmFloat(fluidElement.VariableName);
                    }

                    if (GetGameObjectPath(fsm.gameObject.transform).EndsWith(_battery.GameObject) && _battery.NamedVariable == null)
                        _battery.NamedVariable = fsm.FsmVariables.FindFsmFloat(_battery.VariableName);

                    foreach (FsmVariableDetails dirtElement in _dirtElements)
                    {
                        if (GetGameObjectPath(fsm.gameObject.transform).EndsWith(dirtElement.GameObject) && dirtElement.NamedVariable == null)
                            dirtElement.NamedVariable = fsm.FsmVariables.FindFsmFloat(dirtElement.VariableName);
                    }

                    // This object holds many wear floats in one FSM, each of which becomes its own
                    // row; other objects contribute at most one "Wear" float and one "Damaged"
                    // flag each.
                    if ("MechanicalWear".Equals(fsm.gameObject.name))
                    {
                        foreach (NamedVariable variable in fsm.FsmVariables.GetAllNamedVariables())
                        {
                            if (variable.Name.StartsWith("Wear") && variable is FsmFloat)
                            {
                                // Strips the "Wear" prefix to form the key and label, for example
                                // "WearAlternatorBelt" becomes "AlternatorBelt", which
                                // ShowWearPage then shows inverted.
                                string variableName = variable.Name.Substring(4);
                                if (wearElements.ContainsKey(variableName))
                                {
                                    wearElements[variableName].NamedVariable = variable;
                                }
                                else
                                {
                                    FsmVariableDetails fsmNew = new FsmVariableDetails(fsm.gameObject.name, variableName, variable.Name);
                                    fsmNew.NamedVariable = variable;
                                    wearElements.Add(variableName, fsmNew);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Keyed by the object's name alone, so objects with the same name share
                        // one row, and the last one scanned in this call wins.
                        if (fsm.FsmVariables.FindFsmFloat("Wear") != null)
                        {
                            if (wearElements.ContainsKey(fsm.gameObject.name))
                            {
                                wearElements[fsm.gameObject.name].NamedVariable = fsm.FsmVariables.FindFsmFloat("Wear");
                            }
                            else
                            {
                                FsmVariableDetails fsmNew = new FsmVariableDetails(fsm.gameObject.name, fsm.gameObject.name, "Wear");
                                fsmNew.NamedVariable = fsm.FsmVariables.FindFsmFloat("Wear");
                                wearElements.Add(fsm.gameObject.name, fsmNew);
                            }
                        }

                        if (fsm.FsmVariables.FindFsmBool("Damaged") != null)
                        {
                            if (damagedElements.ContainsKey(fsm.gameObject.name))
                            {
                                damagedElements[fsm.gameObject.name].NamedVariable =
                                    fsm.FsmVariables.FindFsmBool("Damaged");
                            }
                            else
                            {
                                FsmVariableDetails fsmNew = new FsmVariableDetails(fsm.gameObject.name, fsm.gameObject.name, "Damaged");
                                fsmNew.NamedVariable = fsm.FsmVariables.FindFsmBool("Damaged");
                                damagedElements.Add(fsm.gameObject.name, fsmNew);
                            }
                        }
                    }
                }
            }

            // Sorted alphabetically by label with string.CompareTo, so the wear and damage lists
            // keep a stable order even when FSM list order changes.
            wearElementsSorted = wearElements.Values.ToList();
            wearElementsSorted.Sort((we1, we2) => we1.DisplayName.CompareTo(we2.DisplayName));
            damagedElementsSorted = damagedElements.Values.ToList();
            damagedElementsSorted.Sort((we1, we2) => we1.DisplayName.CompareTo(we2.DisplayName));
        }
    }

}
