/*
 * Replaces the menu scenery with a flat textured plane: ModSetup registers Mod_OnMenuLoad for menu
 * load, which builds the plane from backgrnd.png, disables any object named Scene and places the
 * plane.
 */
using System;
using MSCLoader;
using UnityEngine;

namespace MenuBackground
{
    public class MenuBackground : Mod
    {
        public override string ID => "MenuBackground";
        public override string Name => "Menu Background";
        public override string Author => "ExampleAuthor";
        public override string Version => "1.0";
        public override string Description => "";

        public override void ModSetup()
        {
            SetupFunction(Setup.OnMenuLoad, Mod_OnMenuLoad);
        }

        public override void ModSettings()
        {

        }

		private void Mod_OnMenuLoad()
        {
			// Creating a new plane for the background
            GameObject plane = GameObject.CreatePrimitive(PrimitiveType.Plane);
			plane.name = "backgrnd";
			
			// Set the material and shader
            plane.GetComponent<MeshRenderer>().material.mainTexture = LoadAssets.LoadTexture(this, "backgrnd.png");
            plane.GetComponent<MeshRenderer>().material.shader = Shader.Find("UI/Default");

			// Hide the old Scenery
            GameObject scene = GameObject.Find("Scene");
            // Without this check a menu lacking a Scene object would throw here.
            if (scene != null)
            {
                scene.SetActive(false);
            }

			// Move and stretch the plane to fit the screen
            plane.transform.localScale = new Vector3(-0.75f, 1f, 0.41f);
            plane.transform.localPosition = new Vector3(0f, -0.45f, -5f);
            // Tilting 90 degrees about x stands the flat plane upright.
            plane.transform.localRotation = Quaternion.Euler(new Vector3(90, 0, 0));
        }
    }
}
