/*
 * Adjusts one car's cooling by putting custom PlayMaker actions into the state machine on its
 * Cooling object when the mod loads. OnLoad appends WaterMod and IdleCooling to the Thermostat
 * state and puts OffCooling into the Reset state. Each action works on the machine's shared
 * EngineTemp variable when its state is entered, then calls Finish.
 */
using System;
using System.Linq;
using MSCLoader;
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using Object = UnityEngine.Object;

namespace RusckoTemp
{
    public class RusckoTemp : Mod

    {
        public override string ID => "RusckoTemp"; //Your mod ID (unique)
        public override string Name => "RusckoTemp"; //You mod name
        public override string Author => "RusckoTemp";
        public override string Version => "1.0"; //Version

        // Set this to true if you will be load custom assets from Assets folder.
        // This will create subfolder in Assets folder for your mod.
        public override bool UseAssetsFolder => false;

        // Called when a new game is started.
        public override void OnNewGame()
        {
           
        }


        public class OffCooling : FsmStateAction
        {
   public override void OnEnter()
  {
  // The test is for an RPM of exactly 0, so any RPM above zero leaves the temperature unchanged.
  if (RPM.Value == 0){EngineTemp.Value = EngineTemp.Value - modifier;}
  Finish();
}

     public FsmFloat RPM;

   
     public FsmFloat EngineTemp;

    
     public float modifier;
        }

        public class IdleCooling : FsmStateAction
        {
   public override void OnEnter()
  {
  // When it runs after WaterMod, this test sees the already lowered value, so both cuts apply
  // above 80.
  if (EngineTemp.Value > 75){EngineTemp.Value = EngineTemp.Value - idle;}
  Finish();
}

   
     public float idle;

  

     public FsmFloat EngineTemp;

        }

        public class WaterMod : FsmStateAction
        {
      public override void OnEnter()
  {
   if (EngineTemp.Value > 80){
   // With the values OnLoad sets, the cut is 3 / 12 = 0.25 degrees each time the state is entered.
  EngineTemp.Value = EngineTemp.Value - water /modifier;}
  Finish();
}
 
    public float water;
   
     public FsmFloat EngineTemp;
     public float modifier;
        }
        // Called when the mod is being loaded.
        public override void OnLoad()
        {

           // This is true only when the LOD object was inactive and this method switched it on, so
           // it can be switched off again at the end.
           bool lodWasInactive = false;
           GameObject rusckocar = GameObject.Find("RCO_RUSCKO12(270)");
           GameObject rusckolod = rusckocar.transform.FindChild("LOD").gameObject;
           if (!rusckolod.activeSelf){rusckolod.SetActive(true); lodWasInactive = true;}
            GameObject rusckocool = rusckolod.transform.FindChild("Simulation/Cooling").gameObject;
                      
             float WATER = 3f;

        
           FsmStateAction[] thermostatActions = rusckocool.GetComponent<PlayMakerFSM>().Fsm.GetState("Thermostat").Actions;
           // Array.Resize builds a new array, so the state keeps its old list until the array is
           // assigned back.
           Array.Resize(ref thermostatActions, thermostatActions.Length + 2); 
         
           thermostatActions[thermostatActions.Length - 2] = new WaterMod{water = WATER, EngineTemp = rusckocool.GetComponent<PlayMakerFSM>().Fsm.Variables.GetFsmFloat("EngineTemp"),modifier = 12f};
           
           float IDLE = 0.1f; //-0.1 stupňů při volnoběhu
            // Coming after WaterMod, a temperature of 85 becomes 84.75 and then 84.65.
            thermostatActions[thermostatActions.Length - 1] = new IdleCooling  {idle = IDLE,  
EngineTemp = rusckocool.GetComponent<PlayMakerFSM>().Fsm.Variables.GetFsmFloat("EngineTemp")};
           
           rusckocool.GetComponent<PlayMakerFSM>().Fsm.GetState("Thermostat").Actions = thermostatActions;
         
         
         
float OFFCool = 0.25f; //-0.25 stupňů/vypnutí motoru
            // This overwrites the sixth action of Reset, which must already have at least six
            // actions, or the index throws.
            rusckocool.GetComponent<PlayMakerFSM>().Fsm.GetState("Reset").Actions[5] = new OffCooling {RPM = rusckocool.GetComponent<PlayMakerFSM>().Fsm.Variables.GetFsmFloat("RPM"), EngineTemp = rusckocool.GetComponent<PlayMakerFSM>().Fsm.Variables.GetFsmFloat("EngineTemp"), 
            modifier = OFFCool};

           
           
         
           if (lodWasInactive) {rusckolod.SetActive(false);}
               
               
                
        }

        // Called before gameplay menu is shown.
        public override void ModSettings()
        {
           
         
        }

        
      

        
    }
}
