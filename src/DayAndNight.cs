/*
 * Runs an in-game clock and fades a light and the main camera's background colour toward per-hour
 * targets. FixedUpdate advances Minuten and Stunden. On each hour change it picks the matching
 * TimeDefine entry in Zeiten and stores that entry's targets. Update then steps the light and the
 * sky toward those targets every frame. Both run only while the cursor is locked. Start applies
 * the entry for the starting hour at once, with no fade.
 */
using UnityEngine;

public class DayAndNight : MonoBehaviour
{
    public float Minuten;
    public int Stunden;
    public TimeDefine.TagesZeit currentdaytime;
    public TimeDefine[] Zeiten;
    public Light Sun;
    public Color SunToColor;
    public Color SkyToColor;
    private float tointensity;
    /// <summary>
    /// Scales both the clock speed and the fade speed.
    /// </summary>
    public float timemultiplier = 1;

    void Start()
    {
        FM.LoadTime(this, FM.currentworldname);
        // Ranges are inclusive at both ends. If entries overlap, the last match in Zeiten wins; if
        // none matches, the current values stay.
        foreach (TimeDefine td in Zeiten)
        {
            if (Stunden >= td.from && Stunden <= td.to)
            {
                currentdaytime = td.Zeit;
                Sun.intensity = td.Beleuchtung;
                tointensity = td.Beleuchtung;
                SunToColor = td.SunColor;
                SkyToColor = td.SkyColor;
                Sun.color = td.SunColor;
                Camera.main.backgroundColor = td.SkyColor;
            }
        }
    }
    void FixedUpdate()
    {
        if(Cursor.lockState == CursorLockMode.Locked)
        {
            // At timemultiplier 1, one in-game hour takes a little over 60 seconds of fixed time.
            // Minuten is reset to 0 rather than reduced by 60, so any remainder past 60 is
            // dropped.
            Minuten += Time.fixedDeltaTime * timemultiplier;
            if (Minuten > 60)
            {
                Stunden++;
                Minuten = 0;

                // Keeps Stunden within 0 to 23.
                if (Stunden >= 24)
                {
                    Stunden = 0;
                }
                FM.SaveTime(this, FM.currentworldname);
                // Only the targets change here; the visible change comes from the fades in Update.
                foreach (TimeDefine td in Zeiten)
                {
                    if (Stunden >= td.from && Stunden <= td.to)
                    {
                        currentdaytime = td.Zeit;
                        tointensity = td.Beleuchtung;
                        SunToColor = td.SunColor;
                        SkyToColor = td.SkyColor;
                    }
                }
            }
        }
    }
    void Update()
    {
        if(Cursor.lockState == CursorLockMode.Locked)
        {
            // Each step is deltaTime / 10 * timemultiplier, so at multiplier 1 a value moves 0.1
            // per second; fading intensity from 0 to 1 takes about 10 seconds.
            if (Sun.intensity > tointensity)
            {
                Sun.intensity -= (Time.deltaTime / 10) * timemultiplier;
            }
            else if (Sun.intensity < tointensity)
            {
                Sun.intensity += (Time.deltaTime / 10) * timemultiplier;
            }

            // Each channel moves by the same step on its own, so channels with smaller gaps arrive
            // first; alpha is left unchanged.
            Color sonnenlichtColor = Sun.color;
            if (sonnenlichtColor.r < SunToColor.r)
            {
                sonnenlichtColor.r += (Time.deltaTime / 10) * timemultiplier;
            }
            else if (sonnenlichtColor.r > SunToColor.r)
            {
                sonnenlichtColor.r -= (Time.deltaTime / 10) * timemultiplier;
            }


            if (sonnenlichtColor.g < SunToColor.g)
            {
                sonnenlichtColor.g += (Time.deltaTime / 10) * timemultiplier;
            }
            else if (sonnenlichtColor.g > SunToColor.g)
            {
                sonnenlichtColor.g -= (Time.deltaTime / 10) * timemultiplier;
            }


            if (sonnenlichtColor.b < SunToColor.b)
            {
                sonnenlichtColor.b += (Time.deltaTime / 10) * timemultiplier;
            }
            else if (sonnenlichtColor.b > SunToColor.b)
            {
                sonnenlichtColor.b -= (Time.deltaTime / 10) * timemultiplier;
            }

            // Color is a struct, so the edited copy must be written back to take effect.
            Sun.color = sonnenlichtColor;


            Color himmelColor = Camera.main.backgroundColor;
            if (himmelColor.r < SkyToColor.r)
            {
                himmelColor.r += (Time.deltaTime / 10) * timemultiplier;
            }
            else if (himmelColor.r > SkyToColor.r)
            {
                himmelColor.r -= (Time.deltaTime / 10) * timemultiplier;
            }


            if (himmelColor.g < SkyToColor.g)
            {
                himmelColor.g += (Time.deltaTime / 10) * timemultiplier;
            }
            else if (himmelColor.g > SkyToColor.g)
            {
                himmelColor.g -= (Time.deltaTime / 10) * timemultiplier;
            }


            if (himmelColor.b < SkyToColor.b)
            {
                himmelColor.b += (Time.deltaTime / 10) * timemultiplier;
            }
            else if (himmelColor.b > SkyToColor.b)
            {
                himmelColor.b -= (Time.deltaTime / 10) * timemultiplier;
            }

            Camera.main.backgroundColor = himmelColor;
        }
    }
}
