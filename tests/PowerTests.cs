/*
 * Checks the power network: the arms that cables show toward their neighbours, the switch sending
 * power on and off through cables to a unit, a unit placed beside a powered cable, and a lamp that
 * follows its unit's power. Each test builds its row at its own z, so neighbours from other tests
 * never touch it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PowerTests : Welt
{
    // Arms in the order down, up, front (+x), right (+z), back (-x), left (-z).
    private static bool[] Arme(Kabel kabel) => kabel.Outputs.Select(arm => arm.activeSelf).ToArray();

    private PowerTrigger Schalter(float z)
    {
        PowerTrigger schalter = Block<PowerTrigger>(0, 0, z);
        schalter.Trigger = Neu("Knopf");
        return schalter;
    }

    [Fact]
    public void CableShowsArmsTowardNeighboursAndPlacingRefreshesThem()
    {
        Schalter(30);
        Kabel a = NeuesKabel(1, 0, 30);
        Kabel b = NeuesKabel(2, 0, 30);
        Block<PowerUnit>(3, 0, 30);
        Frames(1);
        // Only the front and back arms, indices 2 and 4, point along the row toward the switch,
        // the other cable and the unit.
        Assert.Equal(new[] { false, false, true, false, true, false }, Arme(a));
        Assert.Equal(new[] { false, false, true, false, true, false }, Arme(b));

        // A cable placed above a, at (1, 1), turns on a's up arm after one frame.
        NeuesKabel(1, 1, 30);
        Frames(1);
        Assert.True(a.Outputs[1].activeSelf);
    }

    [Fact]
    public void RemovedCablesNeighboursDropTheirArm()
    {
        Kabel a = NeuesKabel(1, 0, 31);
        Kabel b = NeuesKabel(2, 0, 31);
        Kabel c = NeuesKabel(3, 0, 31);
        Frames(1);
        Object.Destroy(b.gameObject);
        // No frame is run here: the arms drop during Destroy itself.
        Assert.False(a.Outputs[2].activeSelf);
        Assert.False(c.Outputs[4].activeSelf);
    }

    [Fact]
    public void SwitchSendsPowerOnAndOffThroughCablesToUnit()
    {
        PowerTrigger schalter = Schalter(32);
        Kabel kabel = NeuesKabel(1, 0, 32);
        NeuesKabel(2, 0, 32);
        PowerUnit einheit = Block<PowerUnit>(3, 0, 32);
        Frames(1);

        schalter.TogglePower();
        // Power reaches the unit through both cables within the TogglePower call, without a frame.
        Assert.Equal(-0.25f, schalter.Trigger.transform.localPosition.y);
        Assert.True(einheit.IsPowered);

        schalter.SetPowered(false);
        Assert.Equal(0, schalter.Trigger.transform.localPosition.y);
        Assert.False(kabel.isPowered);
        Assert.False(einheit.IsPowered);
    }

    [Fact]
    public void UnitPlacedBesidePoweredCableIsPoweredAtOnce()
    {
        PowerTrigger schalter = Schalter(33);
        NeuesKabel(1, 0, 33);
        Frames(1);
        schalter.TogglePower();

        // The cell (1, 0, 34) is on the +z side of the cable at (1, 0, 33).
        PowerUnit einheit = Block<PowerUnit>(1, 0, 34);
        Frames(1);
        Assert.True(einheit.IsPowered);
    }

    [Fact]
    public void LampShowsUnitsPowerWithinAboutTwoSeconds()
    {
        PowerUnit einheit = Block<PowerUnit>(0, 0, 35);
        einheit.gameObject.AddComponent<MeshRenderer>();
        LightUnit lampe = einheit.gameObject.AddComponent<LightUnit>();
        lampe.light = Neu("Licht");
        Frames(1);

        einheit.IsPowered = true;
        // 105 frames at 0.02 seconds are 2.1 seconds, enough for both the light and the shader to
        // follow.
        Frames(105);
        Assert.True(lampe.light.activeSelf);
        Assert.Equal("Unlit/Texture", einheit.GetComponent<MeshRenderer>().material.shader.name);

        einheit.IsPowered = false;
        Frames(105);
        Assert.False(lampe.light.activeSelf);
        Assert.Equal("Standard", einheit.GetComponent<MeshRenderer>().material.shader.name);
    }
}
