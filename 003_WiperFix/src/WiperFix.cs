/*
 * Attaches a wiper fixer to the wiper button of the Satsuma, Hayosiko and Ferndale, pointing each
 * one at that button's wiper FSM and the car's windshield rain script. When enabled, the fixer
 * sets the windshield's texture size and passenger wiper angle, then looks up two rotation actions
 * and a sound action in the FSM. Each frame it steers both rotations from the windshield's wiper
 * position and sets the wiper volume from the rain amount.
 */
using MSCLoader;
using UnityEngine;
using HutongGames.PlayMaker;
using System.Linq;
using HutongGames.PlayMaker.Actions;

namespace WiperFix
{
    public class WiperFix : Mod
    {
		public override string ID => "wiperFix"; //Your mod ID (unique)
		public override string Name => "WiperFix"; //You mod name
		public override string Author => "modmaker"; //Your Username
		public override string Version => "2.2"; //Version
	public static WiperFixer Satsuma;
	public static WiperFixer Hayosiko;
	public static WiperFixer Ferndale;

		//Called on game start
		public override void OnLoad()
        {
			Satsuma = GameObject.Find("Database/DatabaseMechanics/DashboardMeters").GetComponent<PlayMakerFSM>().FsmVariables.FindFsmGameObject("ThisPart").Value.transform.Find("Knobs/ButtonsDash/ButtonWipers").gameObject.AddComponent<WiperFixer>();
			// The wiper FSM is the second PlayMakerFSM on the button.
			Satsuma.ButtonWipers = Satsuma.GetComponents<PlayMakerFSM>()[1];
			Satsuma.ws = GameObject.Find("SATSUMA(557kg, 248)/RainScript").GetComponent<windshield>();

		Hayosiko = GameObject.Find("HAYOSIKO(1500kg, 250)").transform.Find("LOD/Dashboard/Knobs/ButtonWipers").gameObject.AddComponent<WiperFixer>();
			Hayosiko.ButtonWipers = Hayosiko.GetComponents<PlayMakerFSM>()[1];
			Hayosiko.ws = Hayosiko.transform.root.Find("LOD/RainScript").GetComponent<windshield>();
			Hayosiko.passWiperAngle = 68;

			// On the Hayosiko the action used as move3 sits in the state named "Move".
			Hayosiko.move3String = "Move";
			Hayosiko.move2String = "Move 2";

	Ferndale = GameObject.Find("FERNDALE(1630kg)").transform.Find("LOD/Dashboard/Knobs/ButtonWipers").gameObject.AddComponent<WiperFixer>();
			Ferndale.ButtonWipers = Ferndale.GetComponents<PlayMakerFSM>()[1];
			Ferndale.ws = Ferndale.transform.root.Find("LOD/RainScript").GetComponent<windshield>();
			Ferndale.passWiperAngle = 75;
			Ferndale.passWiperVisualAngle = 123;
		}


    }
	
    public class WiperFixer : MonoBehaviour
	{
	public string move3String = "Move 3";
	public int move3Index = 8;
	public string move2String = "Move 2";
	public int move2Index = 5;
	public int wsResolution = 512;
	public int passWiperAngle = 80;
	public int passWiperVisualAngle = 113;

	void Start() {	
		// If the object is active, AddComponent runs OnEnable while ws is still null, so OnEnable
		// returns early; Start repeats the setup after OnLoad has set the fields.
		OnEnable();
	}


        void OnEnable()
		{
			if (ws == null) return;
			ws.enabled = false;
			ws.textureSize = wsResolution;
			ws.wiper1MaxAngle = passWiperAngle;
			ws.enabled = true;

			move3 = (SetRotation)ButtonWipers.FsmStates.First(state => state.Name == move3String).Actions[move3Index];
			move2 = (SetRotation)ButtonWipers.FsmStates.First(state => state.Name == move2String).Actions[move2Index];
			// move3SfxIndex is never set in OnLoad, so its default of 0 picks the first action of
			// the move3 state.
			wiperSFX = (MasterAudioPlaySound)ButtonWipers.FsmStates.First(state => state.Name == move3String).Actions[move3SfxIndex];
		}

		public PlayMakerFSM ButtonWipers;
		public SetRotation move3;
		public int move3SfxIndex;
		public MasterAudioPlaySound wiperSFX;
		public SetRotation move2;
		public windshield ws;

		void Update()
		{
			// A wiper position of 0.5 with the default 113 gives a 56.5 degree rotation.
			move3.zAngle = ws.wiper1Position * passWiperVisualAngle;
			move2.zAngle = ws.wiper1Position * passWiperVisualAngle;

			// Rain at 0.9 gives 0.1, which is clamped up to 0.15, and no rain gives full volume.
			wiperSFX.volume = Mathf.Clamp(1f - ws.rain, .15f, 1f);
		}

	}

}
