/*
 * Runs clocks with three phases, where Mittag lasts from 9 to 24. The tests check the minute step,
 * the hour rollover and the wrap at 24, the pause while the cursor is free, the time saved and
 * restored per world, and the stepping of the sun and sky. Uhr makes a new sun each time, so the
 * sonne field always holds the latest one.
 */
using UnityEngine;
using Xunit;

public class ClockTests : Welt
{
    private Light sonne;

    private DayAndNight Uhr(int stunden, float minuten, float timemultiplier = 1)
    {
        sonne = Neu("Sonne").AddComponent<Light>();
        DayAndNight uhr = Neu("Uhr").AddComponent<DayAndNight>();
        uhr.Sun = sonne;
        uhr.Stunden = stunden;
        uhr.Minuten = minuten;
        uhr.timemultiplier = timemultiplier;
        uhr.Zeiten = new[] {
            new TimeDefine { Zeit = TimeDefine.TagesZeit.Nacht, from = 0, to = 4, Beleuchtung = 0.1f, SunColor = new Color(0.3f, 0.3f, 0.5f), SkyColor = new Color(0, 0, 0.1f) },
            new TimeDefine { Zeit = TimeDefine.TagesZeit.Morgen, from = 5, to = 8, Beleuchtung = 0.6f, SunColor = new Color(1, 0.7f, 0.5f), SkyColor = new Color(0.6f, 0.6f, 0.8f) },
            new TimeDefine { Zeit = TimeDefine.TagesZeit.Mittag, from = 9, to = 24, Beleuchtung = 1, SunColor = new Color(1, 1, 1), SkyColor = new Color(0.4f, 0.6f, 1) },
        };
        return uhr;
    }

    [Fact]
    public void ClockRunsWhileCursorIsLockedAndHourSetsPhaseTargets()
    {
        DayAndNight uhr = Uhr(8, 10, 3);
        Frames(1);
        // One frame adds 0.06 minutes, which is Time.deltaTime 0.02 times the multiplier 3.
        Assert.Equal(10.06f, uhr.Minuten, 4);

        uhr.Minuten = 59.99f;
        Frames(1);
        Assert.Equal(9, uhr.Stunden);
        Assert.Equal(0, uhr.Minuten);
        Assert.Equal(TimeDefine.TagesZeit.Mittag, uhr.currentdaytime);
        // Crossing to hour 9 selects the Mittag phase, whose sky blue of 1 becomes the target.
        Assert.Equal(1, uhr.SkyToColor.b);
    }

    [Fact]
    public void ClockStandsStillWithCursorFreeAndWrapsAt24()
    {
        DayAndNight uhr = Uhr(23, 59.99f);
        Cursor.lockState = CursorLockMode.None;
        // With the cursor free, five frames change nothing.
        Frames(5);
        Assert.Equal(23, uhr.Stunden);
        Assert.Equal(59.99f, uhr.Minuten);

        Cursor.lockState = CursorLockMode.Locked;
        Frames(1);
        Assert.Equal(0, uhr.Stunden);
        Assert.Equal(TimeDefine.TagesZeit.Nacht, uhr.currentdaytime);
    }

    [Fact]
    public void TimeSavedEachHourIsRestoredAndStartSnapsToItsPhase()
    {
        DayAndNight uhr = Uhr(8, 59.99f);
        Frames(1);
        Object.Destroy(uhr.gameObject);

        Cursor.lockState = CursorLockMode.None;
        uhr = Uhr(3, 0);
        // The crossing into hour 9 saved the time, so the new clock loads 9 instead of 3 and sets
        // the sun and sky to the Mittag values at Start, although the cursor is free.
        Frames(1);
        Assert.Equal(9, uhr.Stunden);
        Assert.Equal(TimeDefine.TagesZeit.Mittag, uhr.currentdaytime);
        Assert.Equal(1, sonne.intensity);
        Assert.Equal(1, sonne.color.g);
        Assert.Equal(1, Camera.main.backgroundColor.b);

        uhr.Stunden = 23;
        uhr.Minuten = 59.99f;
        Cursor.lockState = CursorLockMode.Locked;
        Frames(1);
        Object.Destroy(uhr.gameObject);
        uhr = Uhr(3, 0);
        Frames(1);
        // The wrap to 0 is saved too and read back.
        Assert.Equal(0, uhr.Stunden);
    }

    [Fact]
    public void WorldWithoutSaveKeepsInspectorValues()
    {
        Uhr(8, 59.99f);
        Frames(1);

        // A new world name has no saved time, so 3:17 stays and falls in the night phase.
        NeueWelt();
        Cursor.lockState = CursorLockMode.None;
        DayAndNight uhr = Uhr(3, 17);
        Frames(1);
        Assert.Equal(3, uhr.Stunden);
        Assert.Equal(17, uhr.Minuten);
        Assert.Equal(TimeDefine.TagesZeit.Nacht, uhr.currentdaytime);
    }

    [Fact]
    public void SunAndSkyStepTowardPhaseTargetsOnlyWhileLocked()
    {
        Uhr(8, 59.99f, 5);
        Frames(1);
        // Start set the Morgen values for hour 8, and then one frame moved each value 0.01 toward
        // the Mittag targets: 0.6 to 0.61, 0.7 to 0.71, sky red 0.6 to 0.59 and sky blue 0.8 to
        // 0.81.
        Assert.Equal(0.61f, sonne.intensity, 4);
        Assert.Equal(0.71f, sonne.color.g, 4);
        Assert.Equal(0.59f, Camera.main.backgroundColor.r, 4);
        Assert.Equal(0.81f, Camera.main.backgroundColor.b, 4);

        Cursor.lockState = CursorLockMode.None;
        Frames(3);
        Assert.Equal(0.61f, sonne.intensity, 4);
    }
}
