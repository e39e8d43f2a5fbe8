/*
 * Swaps the renderer's main texture to a DestroyState stage chosen from a damage percentage, or
 * back to ResetText.
 */
using UnityEngine;

public class DestroyBlock : MonoBehaviour
{
    public Texture[] DestroyState;
    public Texture ResetText;

    public void TextureToPercent(float percent)
    {

        for (int i = 0; i < DestroyState.Length; i++)
        {
            // 100 / (Length - 1) is integer division. With 6 stages the thresholds are 0, 20, 40,
            // 60, 80 and 100, so 37 percent (42 after the +5) selects stage 1.
            float threshold = (100 / (DestroyState.Length -1 )) * i;
            if (threshold < percent + 5)
            {
                GetComponent<Renderer>().material.SetTexture("_MainTex", DestroyState[i]);
            }
            else
            {
                return;
            }
        }
    }
    public void TextureToPercent(float part, float whole)
    {
        // A whole of 0 gives infinity or NaN; NaN fails every comparison, so no stage is set.
        TextureToPercent((part / whole) * 100);
    }
    public void ResetTexture()
    {
        GetComponent<Renderer>().material.SetTexture("_MainTex", ResetText);
    }
}
