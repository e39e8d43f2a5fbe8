// Does the engine's part of loading a scene, on the engine stand-in: builds a small world from the game's
// scripts and runs frames; the player's part is played through the scripts' public calls.
using System;
using System.Linq;
using UnityEngine;

// Sets up a small scene in a fixed order and prints its state after runs of frames. It builds a
// camera, a sun and the player, then a clock with day phases, a switch, three cables and a lamp, a
// stone block, and a block that faces the player. AddComponent runs Awake at once, while Start,
// the updates and the coroutines run only inside Engine.RunFrame, which Frames calls. The world
// name is set first because saves go under a folder of that name, so a later run may start from
// what an earlier one saved.
FM.currentworldname = "Beispielwelt";
new GameObject("Main Camera").AddComponent<Camera>();
Light sonne = new GameObject("Sonne").AddComponent<Light>();
// The player is created before any block, since PlayerIO's Awake makes it the current player that
// new blocks face.
PlayerIO spieler = new GameObject("Spieler").AddComponent<PlayerIO>();
spieler.PlayerObject = new GameObject("Spielerkoerper");

DayAndNight uhr = new GameObject("Uhr").AddComponent<DayAndNight>();
uhr.Sun = sonne;
uhr.Stunden = 8;
uhr.timemultiplier = 20;
// Each phase covers the hours from and to; night is listed twice so that both 0 to 4 and 21 to 24
// are covered.
uhr.Zeiten = new[] {
    Phase(TimeDefine.TagesZeit.Nacht, 0, 4, 0.1f, new Color(0.3f, 0.3f, 0.5f), new Color(0, 0, 0.1f)),
    Phase(TimeDefine.TagesZeit.Morgen, 5, 8, 0.6f, new Color(1, 0.7f, 0.5f), new Color(0.6f, 0.6f, 0.8f)),
    Phase(TimeDefine.TagesZeit.Mittag, 9, 15, 1, new Color(1, 1, 1), new Color(0.4f, 0.6f, 1)),
    Phase(TimeDefine.TagesZeit.Abend, 16, 20, 0.5f, new Color(1, 0.5f, 0.3f), new Color(0.8f, 0.4f, 0.3f)),
    Phase(TimeDefine.TagesZeit.Nacht, 21, 24, 0.1f, new Color(0.3f, 0.3f, 0.5f), new Color(0, 0, 0.1f)),
};

// A switch, three cables and a lamp in a row, a stone block, each in its own cell.
PowerTrigger schalter = Block<PowerTrigger>("Schalter", 0, 0, 0);
// TogglePower moves this knob; the power tests expect its local y to be -0.25 when on and 0 when
// off.
schalter.Trigger = new GameObject("Schalterknopf");
Kabel[] kabel = { NeuesKabel(1), NeuesKabel(2), NeuesKabel(3) };
PowerUnit einheit = Block<PowerUnit>("Lampe", 4, 0, 0);
einheit.gameObject.AddComponent<MeshRenderer>();
LightUnit lampe = einheit.gameObject.AddComponent<LightUnit>();
lampe.light = new GameObject("Lampenlicht");
lampe.light.SetActive(false);
DestroyBlock stein = Block<DestroyBlock>("Stein", 0, 0, 3);
stein.gameObject.AddComponent<MeshRenderer>();
stein.DestroyState = Enumerable.Range(0, 5).Select(i => new Texture { name = "Bruchstufe" + i }).ToArray();
stein.ResetText = new Texture { name = "Steintextur" };

Cursor.lockState = CursorLockMode.Locked;
// One frame runs Start for every script added so far, before the first printout.
Frames(1);
Console.WriteLine("Welt " + FM.currentworldname + " gestartet");
Uhr();
Arme();

// The player looks toward the sun, 15 degrees an hour, and places a block that faces the player.
spieler.PlayerObject.transform.eulerAngles = new Vector3(0, uhr.Stunden * 15, 0);
OrientationBlock gerichtet = Block<OrientationBlock>("Gerichteter Block", 3, 0, 5);
Frames(1);
Ausrichtung();

foreach (string schritt in new[] { "an", "aus" })
{
    schalter.TogglePower();
    Console.WriteLine($"Schalter {schritt}: Knopf bei y {schalter.Trigger.transform.localPosition.y}, Kabel "
        + string.Join(" ", kabel.Select(k => k.isPowered)) + ", Einheit " + einheit.IsPowered);
    // 110 frames at Time.deltaTime 0.02 are 2.2 seconds, more than the 105 frames the lamp test
    // allows.
    Frames(110);
    Console.WriteLine($"nach 2,2 s: Lampe Strom {einheit.IsPowered}, Licht {lampe.light.activeSelf}, "
        + $"Shader {einheit.GetComponent<MeshRenderer>().material.shader?.name}");
    Uhr();
}

foreach (float prozent in new[] { 0f, 30f, 60f, 100f })
{
    stein.TextureToPercent(prozent);
    Console.WriteLine($"Stein zu {prozent} % abgebaut: " + Textur());
}
stein.TextureToPercent(1, 4);
Console.WriteLine("Stein zu 1 von 4 abgebaut: " + Textur());
stein.ResetTexture();
Console.WriteLine("Stein zurueckgesetzt: " + Textur());

Console.WriteLine("Das mittlere Kabel wird entfernt");
// Destroy acts at once and sends OnDestroy, so the neighbouring cables drop their arms toward x 2
// without waiting for a frame.
UnityEngine.Object.Destroy(kabel[1].gameObject);
Frames(1);
Arme();

Console.WriteLine("Der Spieler dreht sich um und setzt den Block neu");
// Wrap keeps the yaw in 0 to 360, so 120 + 180 gives 300.
spieler.PlayerObject.transform.eulerAngles = new Vector3(0, spieler.PlayerObject.transform.eulerAngles.y + 180, 0);
UnityEngine.Object.Destroy(gerichtet.gameObject);
// This is the same cell in the same world, so the block tests expect the saved facing to be kept
// rather than one taken from the new yaw.
gerichtet = Block<OrientationBlock>("Gerichteter Block", 3, 0, 5);
Frames(1);
Ausrichtung();

Console.WriteLine("Die Zeit vergeht");
Frames(400);
Uhr();

TimeDefine Phase(TimeDefine.TagesZeit zeit, float from, float to, float beleuchtung, Color sonnenfarbe, Color himmelfarbe)
{
    return new TimeDefine { Zeit = zeit, from = from, to = to, Beleuchtung = beleuchtung, SunColor = sonnenfarbe, SkyColor = himmelfarbe };
}

// Centres the block in its cell: cell (4, 0, 0) becomes position (4.5, 0.5, 0.5).
T Block<T>(string name, float x, float y, float z) where T : Component, new()
{
    GameObject block = new GameObject(name);
    block.transform.position = new Vector3(x + 0.5f, y + 0.5f, z + 0.5f);
    return block.AddComponent<T>();
}

Kabel NeuesKabel(int x)
{
    Kabel k = Block<Kabel>("Kabel " + x, x, 0, 0);
    // Arm order matters: index 0 to 5 stands for down, up, front (+x), right (+z), back (-x) and
    // left (-z).
    k.Outputs = new[] { "unten", "oben", "vorne", "rechts", "hinten", "links" }.Select(arm => new GameObject(arm)).ToArray();
    return k;
}

void Frames(int n)
{
    for (int i = 0; i < n; i++)
    {
        Engine.RunFrame();
    }
}

void Uhr()
{
    Console.WriteLine($"Uhr {uhr.Stunden:00}:{uhr.Minuten:00.0} {uhr.currentdaytime}, Sonne {sonne.intensity:0.00} "
        + $"{Farbe(sonne.color)}, Himmel {Farbe(Camera.main.backgroundColor)}");
}

string Farbe(Color c) => $"({c.r:0.00} {c.g:0.00} {c.b:0.00})";

void Arme()
{
    // The filter skips a cable whose component Destroy has removed from its object, so the middle
    // cable is no longer printed.
    foreach (Kabel k in kabel.Where(k => k.gameObject.GetComponent<Kabel>() != null))
    {
        Console.WriteLine(k.gameObject.name + " Arme: " + string.Join(" ", k.Outputs.Where(a => a.activeSelf).Select(a => a.name)));
    }
}

string Textur() => stein.GetComponent<Renderer>().material.GetTexture("_MainTex").name;

void Ausrichtung()
{
    Console.WriteLine($"Spieler schaut nach {spieler.PlayerObject.transform.eulerAngles.y} Grad, Block in Zelle "
        + $"({gerichtet.myPos.x} {gerichtet.myPos.y} {gerichtet.myPos.z}) zeigt Richtung {gerichtet.MyOrientation}, "
        + $"{gerichtet.transform.eulerAngles.y} Grad");
}
