/*
 * Adds a rally timing overlay to the game's HUD by copying the timing values that the game's own
 * PlayMaker state machines keep for the Saturday and Sunday stages. OnLoad builds the overlay
 * once. It clones the HUD's hunger label, which carries a shadow text mesh as its first child, and
 * then binds the FSM variables for both days. Each frame, Update reads the current day from the
 * HUD's day display and copies that day's timing strings into the text meshes. It also watches the
 * countdown indicator for the finish text, then reapplies the position and visibility settings.
 * The finished result goes to a WritePB component on the overlay, which OnSave asks to save, and
 * SaveData supplies the LAST value shown at load.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;
using HutongGames.PlayMaker;
using MSCLoader;

namespace RallyTimes
{
    /// <summary>
    /// Mod entry point: MSCLoader calls OnLoad, Update, OnSave, ModSettings and ModSettingsLoaded,
    /// and all overlay state lives in the fields below.
    /// </summary>
    public class RallyTimes : Mod
    {
        public override string ID { get { return "RallyTimes"; } } //Your mod ID (unique)
        public override string Name { get { return "RallyTimes"; } } //You mod name
        public override string Author { get { return "FensaRel"; } } //Your Username
        public override string Version { get { return "1.0"; } } //Version
        public override bool UseAssetsFolder { get { return false; } }
        /// <summary>
        /// With LoadInMenu false, setup waits for the game scene, where the GUI/HUD and RALLY
        /// objects that OnLoad looks up exist.
        /// </summary>
        public override bool LoadInMenu { get {return false; } }
        /// <summary>
        /// Fixed label texts; each one is written to both a label's main text mesh and its shadow
        /// child so the two always read the same.
        /// </summary>
        string HudTitle = "PEAJARVI SUVI-SPRINT";
        string HudTimeTotal = "TOTAL:";
        string Sector1Label = "SECTOR1:";
        string Sector2Label = "SECTOR2:";
        string Sector3Label = "SECTOR3:";
        string Sector4Label = "SECTOR4:";
        string PenaltyLText = "PENALTY:";
        string DefaultTime = "00:00:00";
        string PB = "LAST:";
        /// <summary>
        /// Colour components are in Unity's 0 to 1 range, with alpha last.
        /// </summary>
        Color yellowColor = new Color(0.847058824f, 0.847058824f, 0f, 1f);
        Color redColor = new Color(0.547058824f, 0.2f, 0f, 1f);
        Color greenColor = new Color(0.2f, 0.547058824f, 0f, 1f);
        Color whiteColor = new Color(1f, 1f, 1f, 1f);
        Color darkgreenColor = new Color(0f, 0.5f, 0f, 0.7f);
        string PenaltyStringExt = " Sec";
        /// <summary>
        /// DefaultPenalty plus PenaltyStringExt gives "0000 Sec", which is shown until a day's
        /// timing string becomes non-empty.
        /// </summary>
        string DefaultPenalty = "0000";
        string layerName = "GUI";
        /// <summary>
        /// Starting offsets that OnLoad copies into SettingsVars.
        /// </summary>
        float hudPosX = -11f;
        float hudPosY = 5.6f;

        /// <summary>
        /// The PlayMakerFSM on the HUD's Day/HUDValue object; its "Text" variable is the day name
        /// that the day methods compare with "SATURDAY" and "SUNDAY".
        /// </summary>
        private PlayMakerFSM playMaker;

        private FsmString currentDayFSM;
        private string currentDay;
        private GameObject GameHUD;
        private GameObject HUNGER;
        private GameObject RallyTitle;
        private GameObject TimeTotalText;
        private GameObject Sector1;
        private GameObject Sector2;
        private GameObject Sector3;
        private GameObject Sector4;
        private GameObject Sector1TimeText;
        private GameObject Sector2TimeText;
        private GameObject Sector3TimeText;
        private GameObject Sector4TimeText;
        /// <summary>
        /// Every value has a main TextMesh and a shadow TextMesh on its first child; both must be
        /// written together or the shadow will show stale text behind the new value.
        /// </summary>
        private TextMesh Sector1TimeTextTM;
        private TextMesh Sector2TimeTextTM;
        private TextMesh Sector3TimeTextTM;
        private TextMesh Sector4TimeTextTM;
        private TextMesh Sector1TimeTextShadowTM;
        private TextMesh Sector2TimeTextShadowTM;
        private TextMesh Sector3TimeTextShadowTM;
        private TextMesh Sector4TimeTextShadowTM;
        private GameObject PenaltyLabel;
        private GameObject PenaltyText;
        private TextMesh PenaltyTextTM;
        private TextMesh PenaltyTextShadowTM;
        private GameObject PBLabel;
        private GameObject PBText;
        private TextMesh PBTextTM;
        private TextMesh PBTextShadowTM;
        private GameObject CreditLabel;
        private GameObject TotalRallyTimeObj;
        private TextMesh TotalRallyTimeTM;
        private TextMesh TotalRallyTimeShadowTM;

        /// <summary>
        /// FSM variable references are looked up once in FindGameObjects; reading .Value each frame
        /// returns whatever the game's timing FSMs currently hold.
        /// </summary>
        private FsmString SaturdayRallyCurrentTime;
        private FsmString SundayRallyCurrentTime;
        private FsmString SaturdaySector1FSM;
        private FsmString SaturdaySector2FSM;
        private FsmString SaturdaySector3FSM;
        private FsmString SaturdaySector4FSM;
        private FsmString SundaySector1FSM;
        private FsmString SundaySector2FSM;
        private FsmString SundaySector3FSM;
        private FsmString SundaySector4FSM;
        private FsmFloat SaturdayPenalty;
        private FsmFloat SundayPenalty;
        private GameObject RALLY;
        /// <summary>
        /// Text mesh of GUI/Indicators/RallyCountdown, which OnFinish polls for "FINISH!" and then
        /// clears.
        /// </summary>
        private TextMesh RallyStateIndicator;

        private WritePB writePB;
        public bool IsPbSaved = false;
        private SaveData saveData;

        private float ScreenHeight;
        private float ScreenWidth;

        /// <summary>
        /// Static so that the static HUDPosX, HUDPosY and HUDToggle methods can reach the single
        /// overlay root.
        /// </summary>
        public static GameObject RallyTimesHUD;

        public override void OnMenuLoad()
        {
        }

        /// <summary>
        /// Build order matters: MakeBaseObject creates the root that the labels attach to,
        /// SetupHUDText clones TimeTotalText from SetupHUDLabels, and FindGameObjects creates
        /// writePB, which OnFinish and OnSave use.
        /// </summary>
        public override void OnLoad()
        {
            // Must be loaded before SetupHUDText, which shows saveData.LastTime in the LAST row.
            saveData = SaveUtility.Load<SaveData>();

            ScreenHeight = Screen.height;
            ScreenWidth = Screen.width;

            // The screen terms cancel, so the stored values are just hudPosX and hudPosY, -11 and
            // 5.6, whatever the resolution.
            SettingsVars.hudPosX = ScreenWidth - ScreenWidth + hudPosX;
            SettingsVars.hudPosY = ScreenHeight - ScreenHeight + hudPosY;

            MakeBaseObject();
            SetupHUDLabels();           
            SetupHUDText();
            FindGameObjects();  
            writePB.pbTime = saveData.LastTime;
        }

        public override void OnSave()
        {
            // writePB exists only after FindGameObjects has run in OnLoad.
            writePB.Save();           
        }

        public override void ModSettings()
        {
            // The sliders give the overlay position on each axis from -20 to 20; HUDPosX and
            // HUDPosY read them every frame, and the checkbox drives HUDToggle.
            Settings.AddHeader(this, "Rally Times Mod Settings", new Color32(101, 34, 18, 255), new Color32(254, 254, 0, 255));
            Settings.AddHeader(this, "Position Left/Right", new Color32(0, 128, 0, 255));
            Settings.AddSlider(this, SettingsVars.PosX, -20f, 20f);
            Settings.AddHeader(this, "Position Up/Down", new Color32(0, 128, 0, 255));
            Settings.AddSlider(this, SettingsVars.PosY, -20f, 20f);
            Settings.AddHeader(this, "Toggle ON/OFF", new Color32(0, 128, 0, 255));
            Settings.AddCheckBox(this, SettingsVars.toggle);
        }

        /// <summary>
        /// Runs every frame. Only one day method can act, because the day text cannot equal both
        /// names. OnFinish runs after them, so it reads the total text refreshed this frame, and
        /// the settings are reapplied last.
        /// </summary>
        public override void Update()
        {
            currentDay = currentDayFSM.Value;           
            SetHudSaturday();
            SetHudSunday();  
            OnFinish();
            HUDPosX();
            HUDPosY();
            HUDToggle();
        }

        /// <summary>
        /// Finds the game HUD and its day FSM, then creates the empty overlay root as a child of
        /// the HUD. GameObject.Find returns null if GUI/HUD is absent, and the next line would then
        /// throw.
        /// </summary>
        void MakeBaseObject()
        {
            GameHUD = GameObject.Find("GUI/HUD"); 
            playMaker = GameHUD.transform.Find("Day/HUDValue").GetComponent<PlayMakerFSM>();
            currentDayFSM = playMaker.FsmVariables.FindFsmString("Text");
            HUNGER = GameHUD.transform.Find("Hunger").gameObject;
            RallyTimesHUD = new GameObject("RallyTimesHUD");
            // Passing false keeps local values, so every localPosition set later is relative to
            // the HUD.
            RallyTimesHUD.transform.SetParent(GameHUD.transform, false);
            RallyTimesHUD.layer = LayerMask.NameToLayer(layerName);
        }

        /// <summary>
        /// Creates the fixed labels by chained cloning. Instantiate copies a source's current text,
        /// colour, scale, anchor and shadow child, so each clone starts from the state its source
        /// already has. For example, Sector2 is cloned from Sector1 and so already has scale 0.8
        /// and yellow before its own lines run.
        /// </summary>
        void SetupHUDLabels()
        {
            // The hunger HUD label is the template; its first child is the shadow text mesh
            // reached through GetChild(0) throughout.
            RallyTitle = UnityEngine.Object.Instantiate(HUNGER.transform.FindChild("HUDLabel").gameObject);
            RallyTitle.transform.SetParent(RallyTimesHUD.transform, false);
            RallyTitle.name = "Rally Title";
            RallyTitle.layer = LayerMask.NameToLayer(layerName);
            TextMesh RallyHUD = RallyTitle.GetComponent<TextMesh>();
            RallyHUD.text = HudTitle;
            RallyHUD.color = greenColor;
            RallyHUD.anchor = TextAnchor.UpperCenter;
            RallyHUD.alignment = TextAlignment.Left;
            RallyTitle.transform.GetChild(0).GetComponent<TextMesh>().text = HudTitle;
            // The shadow gets the same anchor so it stays aligned under the main text.
            RallyTitle.transform.GetChild(0).GetComponent<TextMesh>().anchor = TextAnchor.UpperCenter;

            // Cloned from the title, so it inherits the UpperCenter anchor; its text, colour,
            // position and scale are then overridden.
            TimeTotalText = UnityEngine.Object.Instantiate(RallyTitle);
            TimeTotalText.transform.SetParent(RallyTimesHUD.transform, false);
            TimeTotalText.name = "Time Total Label";
            // Rows step down by 0.4: sectors at -0.2, -0.6, -1.0 and -1.4, total at -1.8, penalty
            // at -2.2 and last at -2.6. SetupHUDText places the values at x -0.2 on the same rows,
            // so each value sits beside its label.
            TimeTotalText.transform.localPosition = new Vector3(-2.3f, -1.8f, 0);
            TimeTotalText.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            TimeTotalText.GetComponent<TextMesh>().text = HudTimeTotal;
            TimeTotalText.transform.GetChild(0).GetComponent<TextMesh>().text = HudTimeTotal;
            TimeTotalText.GetComponent<TextMesh>().color = redColor;
            TimeTotalText.layer = LayerMask.NameToLayer(layerName);

            Sector1 = UnityEngine.Object.Instantiate(TimeTotalText);
            Sector1.transform.SetParent(RallyTimesHUD.transform, false);
            Sector1.name = "Sector1 Label";
            Sector1.transform.localPosition = new Vector3(-2.1f, -0.2f, 0);
            Sector1.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            Sector1.GetComponent<TextMesh>().text = Sector1Label;
            Sector1.transform.GetChild(0).GetComponent<TextMesh>().text = Sector1Label;
            Sector1.GetComponent<TextMesh>().color = yellowColor;
            Sector1.layer = LayerMask.NameToLayer(layerName);

            Sector2 = UnityEngine.Object.Instantiate(Sector1);
            Sector2.transform.SetParent(RallyTimesHUD.transform, false);
            Sector2.name = "Sector2 Label";
            Sector2.transform.localPosition = new Vector3(-2.1f, -0.6f, 0);
            Sector2.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            Sector2.GetComponent<TextMesh>().text = Sector2Label;
            Sector2.transform.GetChild(0).GetComponent<TextMesh>().text = Sector2Label;
            Sector2.GetComponent<TextMesh>().color = yellowColor;
            Sector2.layer = LayerMask.NameToLayer(layerName);

            Sector3 = UnityEngine.Object.Instantiate(Sector1);
            Sector3.transform.SetParent(RallyTimesHUD.transform, false);
            Sector3.name = "Sector3 Label";
            Sector3.transform.localPosition = new Vector3(-2.1f, -1f, 0);
            Sector3.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            Sector3.GetComponent<TextMesh>().text = Sector3Label;
            Sector3.transform.GetChild(0).GetComponent<TextMesh>().text = Sector3Label;
            Sector3.GetComponent<TextMesh>().color = yellowColor;
            Sector3.layer = LayerMask.NameToLayer(layerName);

            Sector4 = UnityEngine.Object.Instantiate(Sector1);
            Sector4.transform.SetParent(RallyTimesHUD.transform, false);
            Sector4.name = "Sector4 Label";
            Sector4.transform.localPosition = new Vector3(-2.1f, -1.4f, 0);
            Sector4.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            Sector4.GetComponent<TextMesh>().text = Sector4Label;
            Sector4.transform.GetChild(0).GetComponent<TextMesh>().text = Sector4Label;
            Sector4.GetComponent<TextMesh>().color = yellowColor;
            Sector4.layer = LayerMask.NameToLayer(layerName);

            // Cloned from TimeTotalText, so it starts red and only needs its text and position
            // changed.
            PenaltyLabel = UnityEngine.Object.Instantiate(TimeTotalText);
            PenaltyLabel.transform.SetParent(RallyTimesHUD.transform, false);
            PenaltyLabel.name = "Penalty Label";
            PenaltyLabel.transform.localPosition = new Vector3(-2.1f, -2.2f, 0);
            PenaltyLabel.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            PenaltyLabel.GetComponent<TextMesh>().text = PenaltyLText;
            PenaltyLabel.transform.GetChild(0).GetComponent<TextMesh>().text = PenaltyLText;
            PenaltyLabel.GetComponent<TextMesh>().color = redColor;
            PenaltyLabel.layer = LayerMask.NameToLayer(layerName);

            PBLabel = UnityEngine.Object.Instantiate(TimeTotalText);
            PBLabel.transform.SetParent(RallyTimesHUD.transform, false);
            PBLabel.name = "PersonalBestLabel";
            PBLabel.transform.localPosition = new Vector3(-2.4f, -2.6f, 0);
            PBLabel.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            PBLabel.GetComponent<TextMesh>().text = PB;
            PBLabel.transform.GetChild(0).GetComponent<TextMesh>().text = PB;
            PBLabel.GetComponent<TextMesh>().color = redColor;
            PBLabel.layer = LayerMask.NameToLayer(layerName);

            CreditLabel = UnityEngine.Object.Instantiate(TimeTotalText);
            CreditLabel.transform.SetParent(RallyTimesHUD.transform, false);
            CreditLabel.name = "CreditLabel";
            // The smallest row, at scale 0.5, sits at -3.1 below the LAST row.
            CreditLabel.transform.localPosition = new Vector3(-1f, -3.1f, 0);
            CreditLabel.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            CreditLabel.GetComponent<TextMesh>().text = "MADE BY FENSAREL";
            CreditLabel.transform.GetChild(0).GetComponent<TextMesh>().text = "MADE BY FENSAREL";
            CreditLabel.GetComponent<TextMesh>().color = yellowColor;
            CreditLabel.layer = LayerMask.NameToLayer(layerName);
        }

        /// <summary>
        /// Creates the value texts and caches their main and shadow text meshes for the per-frame
        /// writes. It must run after SetupHUDLabels because it clones TimeTotalText.
        /// </summary>
        void SetupHUDText()
        {
            TotalRallyTimeObj = UnityEngine.Object.Instantiate(TimeTotalText);
            TotalRallyTimeObj.transform.SetParent(RallyTimesHUD.transform, false);
            TotalRallyTimeObj.name = "TotalRallyTimeText";
            TotalRallyTimeObj.transform.localPosition = new Vector3(-0.2f, -1.8f, 0);
            TotalRallyTimeObj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            TotalRallyTimeTM = TotalRallyTimeObj.GetComponent<TextMesh>();
            TotalRallyTimeShadowTM = TotalRallyTimeObj.transform.GetChild(0).GetComponent<TextMesh>();
            // Set to white before the sector, penalty and LAST values are cloned from this object,
            // so they all start white and scaled 0.8.
            TotalRallyTimeObj.GetComponent<TextMesh>().color = whiteColor;
            TotalRallyTimeTM.text = DefaultTime;
            TotalRallyTimeShadowTM.text = DefaultTime;

            Sector1TimeText = UnityEngine.Object.Instantiate(TotalRallyTimeObj);
            Sector1TimeText.transform.SetParent(RallyTimesHUD.transform, false);
            Sector1TimeText.name = "Sector1TimeText";
            Sector1TimeText.transform.localPosition = new Vector3(-0.2f, -0.2f, 0);
            Sector1TimeTextTM = Sector1TimeText.GetComponent<TextMesh>();
            Sector1TimeTextShadowTM = Sector1TimeText.transform.GetChild(0).GetComponent<TextMesh>();
            Sector1TimeTextTM.text = DefaultTime;
            Sector1TimeTextShadowTM.text = DefaultTime;

            Sector2TimeText = UnityEngine.Object.Instantiate(TotalRallyTimeObj);
            Sector2TimeText.transform.SetParent(RallyTimesHUD.transform, false);
            Sector2TimeText.name = "Sector2TimeText";
            Sector2TimeText.transform.localPosition = new Vector3(-0.2f, -0.6f, 0);
            Sector2TimeTextTM = Sector2TimeText.GetComponent<TextMesh>();
            Sector2TimeTextShadowTM = Sector2TimeText.transform.GetChild(0).GetComponent<TextMesh>();
            Sector2TimeTextTM.text = DefaultTime;
            Sector2TimeTextShadowTM.text = DefaultTime;

            Sector3TimeText = UnityEngine.Object.Instantiate(TotalRallyTimeObj);
            Sector3TimeText.transform.SetParent(RallyTimesHUD.transform, false);
            Sector3TimeText.name = "Sector3TimeText";
            Sector3TimeText.transform.localPosition = new Vector3(-0.2f, -1f, 0);
            Sector3TimeTextTM = Sector3TimeText.GetComponent<TextMesh>();
            Sector3TimeTextShadowTM = Sector3TimeText.transform.GetChild(0).GetComponent<TextMesh>();
            Sector3TimeTextTM.text = DefaultTime;
            Sector3TimeTextShadowTM.text = DefaultTime;

            Sector4TimeText = UnityEngine.Object.Instantiate(TotalRallyTimeObj);
            Sector4TimeText.transform.SetParent(RallyTimesHUD.transform, false);
            // Its object name differs from the other sector value objects, but the text meshes are
            // found through the cached fields, not by name.
            Sector4TimeText.name = "SectorTimeText";
            Sector4TimeText.transform.localPosition = new Vector3(-0.2f, -1.4f, 0);
            Sector4TimeTextTM = Sector4TimeText.GetComponent<TextMesh>();
            Sector4TimeTextShadowTM = Sector4TimeText.transform.GetChild(0).GetComponent<TextMesh>();
            Sector4TimeTextTM.text = DefaultTime;
            Sector4TimeTextShadowTM.text = DefaultTime;

            PenaltyText = UnityEngine.Object.Instantiate(TotalRallyTimeObj);
            PenaltyText.transform.SetParent(RallyTimesHUD.transform, false);
            PenaltyText.name = "PenaltyTimeText";
            PenaltyText.transform.localPosition = new Vector3(-0.2f, -2.2f, 0);
            PenaltyTextTM = PenaltyText.GetComponent<TextMesh>();
            PenaltyTextShadowTM = PenaltyText.transform.GetChild(0).GetComponent<TextMesh>();
            PenaltyTextTM.text = DefaultPenalty + PenaltyStringExt;
            PenaltyTextShadowTM.text = DefaultPenalty + PenaltyStringExt;

            PBText = UnityEngine.Object.Instantiate(TotalRallyTimeObj);
            PBText.transform.SetParent(RallyTimesHUD.transform, false);
            PBText.name = "PersonalBestTimeText";
            PBText.transform.localPosition = new Vector3(-0.2f, -2.6f, 0);
            PBTextTM = PBText.GetComponent<TextMesh>();
            PBTextShadowTM = PBText.transform.GetChild(0).GetComponent<TextMesh>();
            // Only the main text mesh is turned green; the shadow keeps the colour it was cloned
            // with.
            PBTextTM.color = greenColor;
            PBTextTM.text = saveData.LastTime;
            PBTextShadowTM.text = saveData.LastTime;
        }

        /// <summary>
        /// Binds the game's rally timing variables and the countdown indicator. On each day's
        /// timing object, the first PlayMakerFSM must hold TimeString and Penalty and the second
        /// must hold SectorTime01 to SectorTime04, so this depends on the order of the components.
        /// It also attaches the WritePB component to the overlay.
        /// </summary>
        void FindGameObjects()
        {
            RALLY = GameObject.Find("RALLY");

            SaturdayRallyCurrentTime = RALLY.transform.FindChild("Saturday").FindChild("TimingSaturday").GetComponents<PlayMakerFSM>()[0].FsmVariables.FindFsmString("TimeString");
            SaturdayPenalty = RALLY.transform.FindChild("Saturday").FindChild("TimingSaturday").GetComponents<PlayMakerFSM>()[0].FsmVariables.FindFsmFloat("Penalty");
            SaturdaySector1FSM = RALLY.transform.FindChild("Saturday").FindChild("TimingSaturday").GetComponents<PlayMakerFSM>()[1].FsmVariables.FindFsmString("SectorTime01");
            SaturdaySector2FSM = RALLY.transform.FindChild("Saturday").FindChild("TimingSaturday").GetComponents<PlayMakerFSM>()[1].FsmVariables.FindFsmString("SectorTime02");
            SaturdaySector3FSM = RALLY.transform.FindChild("Saturday").FindChild("TimingSaturday").GetComponents<PlayMakerFSM>()[1].FsmVariables.FindFsmString("SectorTime03");
            SaturdaySector4FSM = RALLY.transform.FindChild("Saturday").FindChild("TimingSaturday").GetComponents<PlayMakerFSM>()[1].FsmVariables.FindFsmString("SectorTime04");

            SundayRallyCurrentTime = RALLY.transform.FindChild("Sunday").FindChild("TimingSunday").GetComponents<PlayMakerFSM>()[0].FsmVariables.FindFsmString("TimeString");
            SundayPenalty = RALLY.transform.FindChild("Sunday").FindChild("TimingSunday").GetComponents<PlayMakerFSM>()[0].FsmVariables.FindFsmFloat("Penalty");
            SundaySector1FSM = RALLY.transform.FindChild("Sunday").FindChild("TimingSunday").GetComponents<PlayMakerFSM>()[1].FsmVariables.FindFsmString("SectorTime01");
            SundaySector2FSM = RALLY.transform.FindChild("Sunday").FindChild("TimingSunday").GetComponents<PlayMakerFSM>()[1].FsmVariables.FindFsmString("SectorTime02");
            SundaySector3FSM = RALLY.transform.FindChild("Sunday").FindChild("TimingSunday").GetComponents<PlayMakerFSM>()[1].FsmVariables.FindFsmString("SectorTime03");
            SundaySector4FSM = RALLY.transform.FindChild("Sunday").FindChild("TimingSunday").GetComponents<PlayMakerFSM>()[1].FsmVariables.FindFsmString("SectorTime04");

            RallyStateIndicator = GameObject.Find("GUI/Indicators").transform.FindChild("RallyCountdown").GetComponent<TextMesh>();

            // AddComponent ties writePB to the overlay root, so it shares the root's active state.
            writePB = RallyTimesHUD.AddComponent<WritePB>();
        }

        /// <summary>
        /// Copies Saturday's timing into the overlay. It acts only when the day text is exactly
        /// "SATURDAY" and the total time string is non-empty. Otherwise the overlay keeps what it
        /// last showed, which is the defaults before the first run.
        /// </summary>
        void SetHudSaturday()
        {
            if (currentDay == "SATURDAY" && SaturdayRallyCurrentTime.Value != "")
            {
                TotalRallyTimeTM.text = SaturdayRallyCurrentTime.Value;
                TotalRallyTimeShadowTM.text = SaturdayRallyCurrentTime.Value;
                Sector1TimeTextShadowTM.text = SaturdaySector1FSM.Value;
                Sector2TimeTextShadowTM.text = SaturdaySector2FSM.Value;
                Sector3TimeTextShadowTM.text = SaturdaySector3FSM.Value;
                Sector4TimeTextShadowTM.text = SaturdaySector4FSM.Value;
                Sector1TimeTextTM.text = SaturdaySector1FSM.Value;
                Sector2TimeTextTM.text = SaturdaySector2FSM.Value;
                Sector3TimeTextTM.text = SaturdaySector3FSM.Value;
                Sector4TimeTextTM.text = SaturdaySector4FSM.Value;
                // float.ToString uses the current culture and omits trailing zeros, so a penalty
                // of 10 shows as "10 Sec".
                PenaltyTextTM.text = SaturdayPenalty.Value.ToString() + PenaltyStringExt;
                PenaltyTextShadowTM.text = SaturdayPenalty.Value.ToString() + PenaltyStringExt;
            }
        }

        /// <summary>
        /// Mirror of SetHudSaturday that reads the Sunday FSM variables when the day text is
        /// exactly "SUNDAY".
        /// </summary>
        void SetHudSunday()
        {
            if (currentDay == "SUNDAY" && SundayRallyCurrentTime.Value != "")
            {
                TotalRallyTimeTM.text = SundayRallyCurrentTime.Value;
                TotalRallyTimeShadowTM.text = SundayRallyCurrentTime.Value;
                Sector1TimeTextShadowTM.text = SundaySector1FSM.Value;
                Sector2TimeTextShadowTM.text = SundaySector2FSM.Value;
                Sector3TimeTextShadowTM.text = SundaySector3FSM.Value;
                Sector4TimeTextShadowTM.text = SundaySector4FSM.Value;
                Sector1TimeTextTM.text = SundaySector1FSM.Value;
                Sector2TimeTextTM.text = SundaySector2FSM.Value;
                Sector3TimeTextTM.text = SundaySector3FSM.Value;
                Sector4TimeTextTM.text = SundaySector4FSM.Value;
                PenaltyTextTM.text = SundayPenalty.Value.ToString() + PenaltyStringExt;
                PenaltyTextShadowTM.text = SundayPenalty.Value.ToString() + PenaltyStringExt;
            }
        }

        /// <summary>
        /// Acts on the first frame in which the countdown text equals "FINISH!". It builds the
        /// result string, shows it in the LAST row, hands it to writePB, then clears the indicator
        /// so later frames do not fire again.
        /// </summary>
        void OnFinish()
        {
            if (RallyStateIndicator.text == "FINISH!")
            {
                IsPbSaved = true;

                if (IsPbSaved)
                {
                    // Any day text other than "SUNDAY" selects Saturday's penalty.
                    FsmFloat dayPenalty = currentDay == "SUNDAY" ? SundayPenalty : SaturdayPenalty;
                    writePB.pbTime = TotalRallyTimeTM.text + " +" + dayPenalty.Value.ToString() + PenaltyStringExt;
                    // Main and shadow of the LAST row get the same string so they match.
                    PBTextTM.text = writePB.pbTime;
                    PBTextTM.color = greenColor;
                    PBTextShadowTM.text = writePB.pbTime;
                    writePB.pbTime = PBTextTM.text;
                    // Passes pbTime to WritePB; OnSave later calls writePB.Save.
                    writePB.StartPBSave();
                    // Clearing the text is what stops this block from running again on the next
                    // frame.
                    RallyStateIndicator.text = "";
                }               
            }          
        }

        /// <summary>
        /// Acts only in the game scene, where RallyTimesHUD exists. It converts the slider value
        /// through its string form and float.Parse. It then sets the overlay's x to that value,
        /// keeps the current y and sets z to 0.
        /// </summary>
        public static void HUDPosX()
        {
            if (ModLoader.GetCurrentScene() == CurrentScene.Game)
            {
                var xPos = float.Parse(SettingsVars.PosX.GetValue().ToString());
                RallyTimesHUD.transform.position = new Vector3(xPos, RallyTimesHUD.transform.localPosition.y, 0);
            }
        }

        /// <summary>
        /// Same as HUDPosX, but sets y from the slider and keeps x.
        /// </summary>
        public static void HUDPosY()
        {
            if (ModLoader.GetCurrentScene() == CurrentScene.Game)
            {
                var yPos = float.Parse(SettingsVars.PosY.GetValue().ToString());
                RallyTimesHUD.transform.position = new Vector3(RallyTimesHUD.transform.localPosition.x, yPos, 0);
            }
        }

        /// <summary>
        /// Runs every frame, so the checkbox takes effect right away. Hiding the overlay does not
        /// stop Update, which is called on the mod, so values keep updating while hidden.
        /// </summary>
        public static void HUDToggle()
        {
            if (ModLoader.GetCurrentScene() == CurrentScene.Game)
            {
                var toggle = (bool)SettingsVars.toggle.GetValue();

                if (toggle == true)
                {
                    RallyTimesHUD.SetActive(true);
                }
                else
                {
                    RallyTimesHUD.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Applies position and visibility at once; outside the game scene all three calls do
        /// nothing.
        /// </summary>
        void LoadSettings()
        {
            HUDPosX();
            HUDPosY();
            HUDToggle();
        }
        /// <summary>
        /// MSCLoader calls this once the stored settings are available, so the overlay takes them
        /// on before relying on the per-frame calls.
        /// </summary>
        public override void ModSettingsLoaded(){
            LoadSettings();
        }
    }
    /// <summary>
    /// Data loaded through SaveUtility in OnLoad; LastTime is shown in the LAST row at start.
    /// </summary>
    public class SaveData
    {
        /// <summary>
        /// The value a newly constructed SaveData starts with.
        /// </summary>
        public string LastTime = "03:33:28";
    }
}
