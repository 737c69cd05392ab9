/*
 * Recolors the game's HUD labels. After load it builds one text material copied from the stress
 * label's material, applies the picked color, and assigns that shared material to the label of
 * each HUD child that has one. Later picker changes update the same material, so all labels change
 * together.
 */
using MSCLoader;
using UnityEngine;

namespace HUDColorCustomizer2
{
    public class HUDColorCustomizer2 : Mod
    {
        public override string ID => "HUDColorCustomizer";
        public override string Name => "HUD Color Customizer";
        public override string Author => "Telvavia";
        public override string Version => "2.5";
        public override string Description => "Allows you to change color of HUD elements.";
        SettingsColorPicker rgb;
        public Material newmat;
        public Color NewColor;
        public Color DefaultColor = new Color(0.85f, 0.85f, 0.00f, 1f);

        public override void ModSetup()
        {
            SetupFunction(Setup.PostLoad, Mod_PostLoad);
        }

        public override void ModSettings()
        {
            Settings.AddHeader(this, "HUD Color Customization");
            Settings.AddText(this, "Default Yellow Color: 216, 216, 0");
            // The picker's change callback calls ChangeColor, which can run before PostLoad has
            // created the material.
            rgb = Settings.AddColorPickerRGB(this, "rgb", "HUD Color", DefaultColor, () => ChangeColor());
        }

        void Mod_PostLoad()
        {
            Transform HUD = GameObject.Find("GUI").transform.Find("HUD");
            Material StressText = HUD.Find("Stress/HUDLabel").GetComponent<MeshRenderer>().material;
            newmat = new Material(Shader.Find("GUI/Text Shader"));
            newmat.CopyPropertiesFromMaterial(StressText);

            // Applies the saved picker color before any label uses the material.
            ChangeColor();

            for (int i = 0; i < HUD.childCount; i++)
            {
                // Only direct HUD children with a HUDLabel child are changed; others are left
                // alone.
                if (HUD.GetChild(i).Find("HUDLabel"))
                {
                    Transform HUDLabel = HUD.GetChild(i).Find("HUDLabel");
                    // White text color leaves the shared material's color as the only tint.
                    HUDLabel.GetComponent<TextMesh>().color = new Color(1, 1, 1, 1);
                    HUDLabel.GetComponent<MeshRenderer>().material = newmat;
                }
            }
        }

        public void ChangeColor()
        {
            NewColor = rgb.GetValue();
            // Before PostLoad the material is still null, so only the stored color is updated.
            if (newmat != null)
                newmat.color = NewColor;
        }
    }
}
