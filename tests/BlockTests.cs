/*
 * Checks two block types in the shared test world: the breaking stages and reset texture of a
 * stone block, and the facing that a directed block takes from the player's yaw or from its save.
 * Each test uses its own z row, so no block lands in a cell that another test used.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BlockTests : Welt
{
    private DestroyBlock Stein(float z)
    {
        DestroyBlock stein = Block<DestroyBlock>(0, 0, z);
        stein.gameObject.AddComponent<MeshRenderer>();
        stein.DestroyState = Enumerable.Range(0, 5).Select(i => new Texture { name = "Stufe" + i }).ToArray();
        stein.ResetText = new Texture { name = "Stein" };
        return stein;
    }

    private static string Textur(DestroyBlock stein) => stein.GetComponent<Renderer>().material.GetTexture("_MainTex").name;

    [Fact]
    public void BreakingShowsStageForPercentOrPartAndResetRestoresTexture()
    {
        DestroyBlock stein = Stein(20);
        stein.TextureToPercent(50);
        Assert.Equal("Stufe2", Textur(stein));
        stein.TextureToPercent(3, 4);
        Assert.Equal("Stufe3", Textur(stein));
        stein.ResetTexture();
        Assert.Equal("Stein", Textur(stein));
    }

    [Fact]
    public void PartOfZeroWholeSetsNoStage()
    {
        DestroyBlock stein = Stein(21);
        stein.ResetTexture();
        // A part of a zero whole sets no stage, so the texture from the reset stays.
        stein.TextureToPercent(0, 0);
        Assert.Equal("Stein", Textur(stein));
    }

    [Fact]
    public void YawMapsToFacingAndFacingToDegrees()
    {
        // Yaw 45 already gives facing 2, and 315 wraps back to facing 1.
        Assert.Equal(new[] { 1, 2, 3, 4, 1 }, new[] { 10f, 45f, 180f, 314.9f, 315f }.Select(Orientation.FloatToOrientation));
        Assert.Equal(90f, Orientation.OrientationToFloat(1));
    }

    [Fact]
    public void NewBlockFacesPlayerAndSavedFacingWinsAfterTurning()
    {
        spieler.PlayerObject.transform.eulerAngles = new Vector3(0, 100, 0);
        OrientationBlock block = Block<OrientationBlock>(3, 0, 22);
        Frames(1);
        // Yaw 100 gives facing 2, and facing 2 turns the block to 180 degrees.
        Assert.Equal(2, block.MyOrientation);
        Assert.Equal(180f, block.transform.eulerAngles.y);

        Object.Destroy(block.gameObject);
        spieler.PlayerObject.transform.eulerAngles = new Vector3(0, 200, 0);
        block = Block<OrientationBlock>(3, 0, 22);
        Frames(1);
        // After turning to 200, the block placed in the same cell loads the saved facing 2.
        Assert.Equal(2, block.MyOrientation);

        NeueWelt();
        block = Block<OrientationBlock>(3, 0, 22);
        Frames(1);
        // A fresh world has no save, so yaw 200 decides and gives 3.
        Assert.Equal(3, block.MyOrientation);

        block = Block<OrientationBlock>(4, 0, 22);
        // Only the yaw comes from the facing; the x and z angles set here must survive Start.
        block.transform.eulerAngles = new Vector3(90, 0, 30);
        Frames(1);
        Assert.Equal(90f, block.transform.eulerAngles.x, 3);
        Assert.Equal(30f, block.transform.eulerAngles.z, 3);
    }
}
