/*
 * Registers a menu-load callback with MSCLoader that moves the scene object named BeerCamp to a
 * fixed position when the main menu loads.
 */
using System;
using MSCLoader;
using UnityEngine;

namespace JokkeAtMenu
{
    public class JokkeAtMenu : Mod
    {
        public override string ID => "JokkeAtMenu";
        public override string Name => "JokkeAtmenu";

        public override string Author => "MR. BelviRo and Garrevan TECH";

        public override string Version => "1.0";


        public override string Description => "This Mod put Jokke in the Menu, now for everyone!";

        public override void ModSetup()
        {
            SetupFunction(MSCLoader.Mod.Setup.OnMenuLoad, OnMenuLoad);
        }
        public override void OnMenuLoad()
        {
            // Find returns null when no active object is named BeerCamp, so this line then throws;
            // the position is relative to the object's parent.
            GameObject.Find("BeerCamp").transform.localPosition = new Vector3(-4.92f, -1.32f, 0f);

        }

    }
}
