/*
 * Spawns an invisible clickable cube whose betting component lets the player raise or lower the
 * Ventti table's bet cap in 50 MK steps. The cap is written into the table's Bet PlayMaker FSM,
 * and the current value is shown as the interaction prompt. Start must resolve the global and FSM
 * variables before the mouse handlers use them.
 */
using System;
using MSCLoader;
using UnityEngine;
using HutongGames.PlayMaker;
using Object = UnityEngine.Object;

namespace Ventti_bet_simplification
{
    public class betting : MonoBehaviour
    {
        FsmString GUIinteraction;
        FsmBool GUIuse;
        FsmFloat PlayerMoney;
        private GameObject Bet;
        FsmFloat BetMax;
        FsmFloat BigBetLimit;
        /// <summary>
        /// The component's own copy of the cap, starting at 200; BetMax only receives it after the
        /// first click.
        /// </summary>
        private float limit;
        void Start()
        {
            GUIinteraction = PlayMakerGlobals.Instance.Variables.FindFsmString("GUIinteraction");
            GUIuse = PlayMakerGlobals.Instance.Variables.FindFsmBool("GUIuse");
            PlayerMoney = PlayMakerGlobals.Instance.Variables.FindFsmFloat("PlayerMoney");
            Bet = GameObject.Find("CABIN/Cabin/Ventti/Table/GAME/Gamestuff/Bet");
            this.BetMax = Bet.GetComponent<PlayMakerFSM>().FsmVariables.FindFsmFloat("BetMax");
            this.BigBetLimit = Bet.GetComponent<PlayMakerFSM>().FsmVariables.FindFsmFloat("BigBetLimit");
            limit = 200f;
            // BigBetLimit is kept 50 below BetMax. At startup it is derived from the FSM's
            // existing BetMax rather than from limit.
            this.BigBetLimit.Value = this.BetMax.Value - 50;

        }
        private void MoneyRegulationCars()
        {
                PlayerMoney.Value = PlayerMoney.Value - 49;
        }

        private void MoneyRegulationHome()
        {

                PlayerMoney.Value = PlayerMoney.Value - 49;
        }
        void OnMouseOver()
        {
            GUIuse.Value = true;
            GUIinteraction.Value = "SET BET LIMIT (" + limit.ToString() + " MK)";
            if (Input.GetMouseButtonDown(0))
            {
                // Raising is allowed only if the new cap is within the player's money. For
                // example, with limit 200 and money 240, 250 exceeds 240, so nothing changes.
                if (limit + 50 <= PlayerMoney.Value)
                {
                    limit = limit + 50;
                    this.BetMax.Value = limit;
                    this.BigBetLimit.Value = this.BetMax.Value - 50;
                }
            }
            else if (Input.GetMouseButtonDown(1) && limit > 50)
            {
                limit = limit - 50;
                this.BetMax.Value = limit;
                this.BigBetLimit.Value = this.BetMax.Value - 50;
            }
        }
        void OnMouseExit()
        {
            GUIuse.Value = false;
            // Clears the prompt so it does not linger once the cursor leaves the cube.
            GUIinteraction.Value = string.Empty;
        }
    }
    public class Ventti_bet_simplification : Mod
    {
        public override string ID { get { return "Ventti_bet_simplification"; } }
        public override string Name { get { return "Ventti bet simplification"; } }
        public override string Author { get { return "ModMaker"; } }
        public override string Version { get { return "1.1"; } }
        public override bool UseAssetsFolder { get { return false; } }

        public override void OnLoad()
        {
            try
            {
                GameObject detector = GameObject.CreatePrimitive(PrimitiveType.Cube);
                detector.AddComponent<betting>();
                detector.name = "detector";
                // Hiding the mesh leaves the cube's collider in place, which the mouse handlers
                // still need.
                detector.GetComponent<MeshRenderer>().enabled = false;
                detector.transform.position = new Vector3(-166.7739f, -2.94564f, 1019.451f);
                detector.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
            }
            catch
            {
                ModConsole.Print("You can't bet anymore. Ventti bet simplification mod is useless now.");
            }
        }
    }
}
