/*
 * A serializable Zeiten entry: an hour range inclusive at both ends, with a target intensity, sun
 * colour and sky colour.
 */
using UnityEngine;

[System.Serializable]
public class TimeDefine
{
    public TagesZeit Zeit;
    public float from;
    public float to;
    public float Beleuchtung;
    public Color SunColor;
    public Color SkyColor;

    public enum TagesZeit
    {
        Morgen,
        Vormittag,
        Mittag,
        Nachmittag,
        Abend,
        Nacht
    }
}
