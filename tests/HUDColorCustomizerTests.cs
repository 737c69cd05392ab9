/*
 * Tests a mod that recolours the HUD labels. After loading, every "HUDLabel" renderer under
 * GUI/HUD shares one GUI/Text Shader material in the chosen colour, and changing the "rgb" setting
 * recolours that material at once, without a frame.
 */
using System.Linq;
using MSCLoader;
using UnityEngine;
using Xunit;

public class HUDColorCustomizerTests
{
    static Renderer[] Labels() => GameObject.Find("GUI/HUD").GetComponentsInChildren<MeshRenderer>().Where(r => r.name == "HUDLabel").ToArray();

    [Fact]
    public void AfterLoadEveryLabelSharesOneMaterialInThePickedColour()
    {
        Play.NewGame(new HUDColorCustomizer2.HUDColorCustomizer2());

        var material = Labels()[0].material;
        Assert.Equal("GUI/Text Shader", material.shader.name);
        // Assert.Same checks that every label uses the identical material object, not copies of
        // it.
        Assert.All(Labels(), r => Assert.Same(material, r.material));
        Assert.Equal((Color)new Color32(216, 216, 0, 255), material.color);
        // The text meshes stay white, so the material colour alone sets the shown colour.
        Assert.All(GameObject.Find("GUI/HUD").GetComponentsInChildren<TextMesh>().Where(t => t.name == "HUDLabel"), t => Assert.Equal(Color.white, t.color));
    }

    [Fact]
    public void ChangingTheColourRecoloursTheLabelsAtOnce()
    {
        var mod = Play.NewGame(new HUDColorCustomizer2.HUDColorCustomizer2());

        ModLoader.ChangeSetting(mod, "rgb", new Color32(0, 128, 255, 255));
        Assert.All(Labels(), r => Assert.Equal((Color)new Color32(0, 128, 255, 255), r.material.color));
    }
}
