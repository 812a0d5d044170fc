/*
 * Xunit tests that build small scenes on the stub engine, run them for set spans of time and check
 * five scripts: a fade that hides its parts and then its object, a head that turns toward a
 * player, a spinning item, a ball that leaves its parent and then follows it, and a model that
 * flashes red when hit. Each test starts with Play.Empty, then builds its objects, mostly through
 * Play.Make with a callback that adds and wires the script. Engine.Run is given spans in seconds
 * and Engine.Frame steps one frame, so the expected values below are worked from those spans.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests
{
    [Fact]
    public void RFadeEffectFadesToClearAndHidesItsPartsAndItself()
    {
        Play.Empty();
        RFadeEffect fade = null;
        GameObject go = Play.Make("Fade", Vector3.zero, g =>
        {
            fade = g.AddComponent<RFadeEffect>();
            fade.Image = new GameObject("Image").AddComponent<Image>();
            fade.MyText = new GameObject("Text").AddComponent<Text>();
            fade.Image.transform.SetParent(g.transform, false);
            fade.MyText.transform.SetParent(g.transform, false);
            fade.Image.color = new Color(1, 0, 0, 1);
            fade.fImageTime = 1;
            fade.fTextTime = 2;
        });
        // After 0.6 s of a 1 s image fade the alpha is expected near 1 − 0.6 = 0.4, with xUnit
        // rounding both values to one decimal; the text is expected hidden by then although its
        // time is 2.
        Engine.Run(0.6f);
        Assert.False(fade.MyText.gameObject.activeSelf);
        Assert.True(fade.Image.gameObject.activeSelf);
        Assert.Equal(0.4f, fade.Image.color.a, 1);
        // At 1.1 s the image fade is over, so the image and the whole object are expected hidden
        // and the image color back to opaque red.
        Engine.Run(0.5f);
        Assert.False(fade.Image.gameObject.activeInHierarchy);
        Assert.False(go.activeSelf);
        Assert.Equal(new Color(1, 0, 0, 1), fade.Image.color);

        // Enabled again, it shows its parts and fades once more.
        go.SetActive(true);
        // 0.2 s into the new fade the alpha should be near 1 − 0.2 = 0.8, so the fade starts again
        // from full.
        Engine.Run(0.2f);
        Assert.True(go.activeSelf && fade.Image.gameObject.activeSelf && fade.MyText.gameObject.activeSelf);
        Assert.Equal(0.8f, fade.Image.color.a, 1);
    }

    [Fact]
    public void HeadRotateKeepsFacingThePlayer()
    {
        Play.Empty();
        GameObject player = new GameObject("Player");
        player.transform.position = new Vector3(10, 0, 0);
        GameObject head = Play.Make("Head", Vector3.zero, g => g.AddComponent<HeadRotate>());
        // With the player on +x, the head at the origin should face straight along +x after one
        // frame.
        Engine.Frame();
        Assert.Equal(1f, head.transform.forward.x, 3);
        player.transform.position = new Vector3(0, 0, -10);
        Engine.Frame();
        Assert.Equal(-1f, head.transform.forward.z, 3);
    }

    [Fact]
    public void ItemRotateSpinsAHundredDegreesASecond()
    {
        Play.Empty();
        GameObject coin = Play.Make("Coin", Vector3.zero, g => g.AddComponent<ItemRotate>());
        // 0.9 s at 100 degrees a second is 90 degrees, which turns forward from (0, 0, 1) to (1,
        // 0, 0).
        Engine.Run(0.9f);
        Assert.Equal(1f, coin.transform.forward.x, 3);
    }

    [Fact]
    public void RevolutionLeavesItsParentAfterThreeSecondsThenEasesAfterIt()
    {
        Play.Empty();
        GameObject launcher = new GameObject("Launcher");
        GameObject ball = Play.Make("Ball", Vector3.zero, g =>
        {
            g.transform.SetParent(launcher.transform, false);
            g.transform.localPosition = new Vector3(10, 0, 0);
            g.AddComponent<Revolution>();
        });
        // The ball should stay parented until 3 s have passed: 2.9 s keeps it, 3.1 s has freed it.
        Engine.Run(2.9f);
        Assert.Same(launcher.transform, ball.transform.parent);
        Engine.Run(0.2f);
        Assert.Null(ball.transform.parent);

        launcher.transform.position = new Vector3(0, 0, 50);
        float z = ball.transform.position.z;
        Engine.Frame();
        // Each frame the ball should close 2% of its z gap to the launcher, moving from z toward
        // 50 by (50 − z) × 0.02.
        Assert.Equal(z + (50 - z) * 0.02f, ball.transform.position.z, 2);
    }

    [Fact]
    public void ModelEquipTurnsSixPartsRedForOneSecond()
    {
        Play.Empty();
        Material ori = new Material { name = "Ori" }, red = new Material { name = "Red" };
        ModelEquip model = null;
        Play.Make("Model", Vector3.zero, g =>
        {
            model = g.AddComponent<ModelEquip>();
            model.matOri = ori;
            model.matRed = red;
            foreach (string part in new[] { "Weapon", "Armor", "Head", "RSor", "RHand", "LSor", "LHand", "RFoot", "LFoot", "Shiled" })
            {
                GameObject go = new GameObject(part);
                go.AddComponent<MeshRenderer>().material = ori;
                // Sets the public field named like each part; a name with no such field makes
                // GetField return null and SetValue throw.
                typeof(ModelEquip).GetField(part).SetValue(model, go);
            }
        });
        // Right after the hit, Armor and LFoot are expected red while LHand keeps the original;
        // after 1 s Nodamage clears and Armor is back to the original.
        model.OnHit();
        Assert.True(model.Nodamage);
        Assert.Same(red, model.Armor.GetComponent<MeshRenderer>().material);
        Assert.Same(red, model.LFoot.GetComponent<MeshRenderer>().material);
        Assert.Same(ori, model.LHand.GetComponent<MeshRenderer>().material);
        Engine.Run(1);
        Assert.False(model.Nodamage);
        Assert.Same(ori, model.Armor.GetComponent<MeshRenderer>().material);
    }
}
