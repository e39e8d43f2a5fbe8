/*
 * Shows a light and switches the block's shader to Unlit/Texture while the PowerUnit on the same
 * object is powered, and back to Standard otherwise.
 */
using UnityEngine;

public class LightUnit : MonoBehaviour {
    public GameObject light;
    PowerUnit pu;
    private bool oldPower;
    float waitedTime = 2;

    void Awake()
    {
        pu = GetComponent<PowerUnit>();
    }
    public void FixedUpdate()
    {
        // Polls about every two seconds. waitedTime starts at 2 and oldPower at false, so an
        // unpowered unit changes nothing until power first arrives.
        if (waitedTime > 2)
        {
            waitedTime = 0;
            if (oldPower != pu.IsPowered)
            {
                oldPower = pu.IsPowered;
                if (oldPower)
                {
                    light.SetActive(true);
                    transform.GetComponent<MeshRenderer>().material.shader = Shader.Find("Unlit/Texture");
                }
                else
                {
                    light.SetActive(false);
                    transform.GetComponent<MeshRenderer>().material.shader = Shader.Find("Standard");
                }
            }
        }
        else
        {
            waitedTime += Time.fixedDeltaTime;
        }
    }
}
