/*
 * When the mod loads, finds the van by name and retunes its physics: more angular drag, equal bump
 * and rebound rates on both axles, and equal wheel mass and zero grip slip on all four wheels.
 */
using System;
using MSCLoader;
using UnityEngine;

namespace BetterHayosikoSuspension
{
    public class BetterHayosikoSuspension : Mod
    {
        public override string ID => "BetterHayosikoSuspension";
        public override string Name => "Better Suspension for the Hayosiko";
        public override string Author => "ExampleModder";
        public override string Version => "2.0";
        /// <summary>
        /// Set once in OnLoad and not read elsewhere in this class.
        /// </summary>
        private Axles AxlesVan;

        public override void OnLoad()
        {
            // Find returns null unless an object with this exact name exists when OnLoad runs, so
            // the next line would throw.
            GameObject HayosikoBody = GameObject.Find("HAYOSIKO(1500kg, 250)");
            HayosikoBody.GetComponent<Rigidbody>().angularDrag = 5;
            HayosikoBody.GetComponent<Axles>().frontAxle.bumpRate = 4800;
            // On each axle, rebound (8000) is set higher than bump (4800).
            HayosikoBody.GetComponent<Axles>().frontAxle.reboundRate = 8000;
            HayosikoBody.GetComponent<Axles>().rearAxle.bumpRate = 4800;
            HayosikoBody.GetComponent<Axles>().rearAxle.reboundRate = 8000;
            AxlesVan = GameObject.Find("HAYOSIKO(1500kg, 250)").GetComponent<Axles>();
            AxlesVan.rearAxle.leftWheel.mass = 260;
            AxlesVan.rearAxle.rightWheel.mass = 260;
            AxlesVan.frontAxle.leftWheel.mass = 260;
            AxlesVan.frontAxle.rightWheel.mass = 260;
            AxlesVan.rearAxle.leftWheel.gripSlip = 0;
            AxlesVan.rearAxle.rightWheel.gripSlip = 0;
            AxlesVan.frontAxle.leftWheel.gripSlip = 0;
            AxlesVan.frontAxle.rightWheel.gripSlip = 0;
        }
    }
}
