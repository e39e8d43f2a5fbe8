/*
 * Represents a powered device block on the cable grid. Each instance joins the shared
 * allPowerSupplyies list. It also adds its position to Kabel.KableConnectTo so adjacent cables
 * link to it. Kabel writes IsPowered directly when power spreads. CheckPowerAround lets a newly
 * placed unit pick up power from cables that are already powered.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerUnit : MonoBehaviour {
    /// <summary>
    /// Searched linearly by FindPowerSupply, which returns the first unit at a position.
    /// </summary>
    public static List<PowerUnit> allPowerSupplyies = new List<PowerUnit>();
    public bool IsPowered;
    public Vector3 myPos;

    void Start()
    {
        myPos = transform.position - new Vector3(0.5f, 0.5f, 0.5f);
        allPowerSupplyies.Add(this);
        Kabel.KableConnectTo.Add(myPos);
        Kabel.UpdateCableArroundPos(myPos);
        CheckPowerAround();
    }
    public void CheckPowerAround()
    {
        Kabel tempKabel = Kabel.FindKabel(myPos + new Vector3(0, -1, 0));
        // Stops at the first powered cable in the order -y, +y, +z, -z, -x, +x; if none is
        // powered, IsPowered keeps its current value.
        if (tempKabel != null && tempKabel.isPowered)
        {
            IsPowered = true;
            return;
        }
        tempKabel = Kabel.FindKabel(myPos + new Vector3(0, 1, 0));
        if (tempKabel != null && tempKabel.isPowered)
        {
            IsPowered = true;
            return;
        }
        tempKabel = Kabel.FindKabel(myPos + new Vector3(0, 0, 1));
        if (tempKabel != null && tempKabel.isPowered)
        {
            IsPowered = true;
            return;
        }
        tempKabel = Kabel.FindKabel(myPos + new Vector3(0, 0, -1));
        if (tempKabel != null && tempKabel.isPowered)
        {
            IsPowered = true;
            return;
        }
        tempKabel = Kabel.FindKabel(myPos + new Vector3(-1, 0, 0));
        if (tempKabel != null && tempKabel.isPowered)
        {
            IsPowered = true;
            return;
        }
        tempKabel = Kabel.FindKabel(myPos + new Vector3(1, 0, 0));
        if (tempKabel != null && tempKabel.isPowered)
        {
            IsPowered = true;
            return;
        }
    }
    void OnDestroy()
    {
        allPowerSupplyies.Remove(this);
        // Drops one occurrence of myPos, so the adjacent cables lose their connector when
        // refreshed.
        Kabel.KableConnectTo.Remove(myPos);
        Kabel.UpdateCableArroundPos(myPos);
    }
    public static PowerUnit FindPowerSupply(Vector3 pos)
    {
        foreach (PowerUnit child in allPowerSupplyies)
        {
            if (child.myPos == pos)
            {
                return child;
            }
        }
        return null;
    }

}
