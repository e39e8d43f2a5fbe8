/*
 * Models cable blocks on a unit grid and the power that flows through them. Each cable registers
 * in the shared allKable list and links to any of its six neighbours that holds another cable or a
 * position listed in KableConnectTo. It shows one connector object per linked side. Placing or
 * removing a cable re-runs the link check on the adjacent cables. Power changes spread outward
 * through SetKablePower and setPowerFromCablesAroundPos, which call each other from cable to cable
 * until values stop changing. They also write into PowerUnit blocks they meet on the way.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Kabel : MonoBehaviour {
    /// <summary>
    /// Shared by all cables and searched linearly by FindKabel; a cable stays in it from Start
    /// until OnDestroy.
    /// </summary>
    public static List<Kabel> allKable = new List<Kabel>();
    /// <summary>
    /// Positions of non-cable blocks that cables link to, added by PowerUnit and PowerTrigger. It
    /// may hold duplicates, since Remove drops one occurrence at a time.
    /// </summary>
    public static List<Vector3> KableConnectTo = new List<Vector3>();


    public bool ConnectedVorne;
    public bool ConnectedRechts;
    public bool ConnectedHinten;
    public bool ConnectedLinks;
    public bool ConnectedOben;
    public bool ConnectedUnten;
    public GameObject[] Outputs;
    public Vector3 myPos;
    public bool isPowered;

    void Start()
    {
        // Shifts the centre position by half a unit so it matches the grid keys used by FindKabel,
        // PowerUnit and PowerTrigger.
        myPos = transform.position - new Vector3(0.5f, 0.5f, 0.5f);
        allKable.Add(this);
        // The cable sets its own flags first; the coroutine then refreshes the neighbours so they
        // also show a connector toward this new cable.
        UpdateKable();
        StartCoroutine(UpdateKableAround());
    }

    public void SetKablePower(bool newPower)
    {
        // This equality check ends the recursion: when a neighbour calls back into a cable that
        // already holds the value, nothing happens.
        if(isPowered != newPower)
        {
            isPowered = newPower;
            StartCoroutine(setPowerFromCablesAroundPos(myPos, isPowered));


        }
    }
    public void UpdateKable()
    {
        // Axis mapping: Unten is -y, Oben +y, Rechts +z, Links -z, Hinten -x and Vorne +x.
        if (FindKabel(myPos + new Vector3(0, -1, 0)) != null)
        {
            ConnectedUnten = true;
        }
        else
        {
            ConnectedUnten = ShouldConnect(myPos + new Vector3(0, -1, 0));
        }
        if (FindKabel(myPos + new Vector3(0, 1, 0)) != null)
        {
            ConnectedOben = true;
        }
        else
        {
            ConnectedOben = ShouldConnect(myPos + new Vector3(0, 1, 0));
        }
        if (FindKabel(myPos + new Vector3(0, 0, 1)) != null)
        {
            ConnectedRechts = true;
        }
        else
        {
            ConnectedRechts = ShouldConnect(myPos + new Vector3(0, 0, 1));
        }
        if (FindKabel(myPos + new Vector3(0, 0, -1)) != null)
        {
            ConnectedLinks = true;
        }
        else
        {
            ConnectedLinks = ShouldConnect(myPos + new Vector3(0, 0, -1));
        }
        if (FindKabel(myPos + new Vector3(-1, 0, 0)) != null)
        {
            ConnectedHinten = true;
        }
        else
        {
            ConnectedHinten = ShouldConnect(myPos + new Vector3(-1, 0, 0));
        }
        if (FindKabel(myPos + new Vector3(1, 0, 0)) != null)
        {
            ConnectedVorne = true;
        }
        else
        {
            ConnectedVorne = ShouldConnect(myPos + new Vector3(1, 0, 0));
        }
        UpdateKabelOutput();
    }
    public IEnumerator UpdateKableAround()
    {
        UpdateCableArroundPos(myPos);
        UpdateKabelOutput();
        yield return 1;
    }
    void OnDestroy()
    {
        allKable.Remove(this);
        if(PlayerIO.currentPlayerIO != null)
        {
            // Started on the PlayerIO component rather than this one, which is being destroyed.
            // The cable has already left allKable, so the neighbours drop their connector toward
            // it.
            PlayerIO.currentPlayerIO.StartCoroutine(UpdateKableAround());
        }
    }
    public static IEnumerator setPowerFromCablesAroundPos(Vector3 pos, bool newPower)
    {
        // At each neighbour position a cable takes precedence; a PowerUnit there gets the value
        // only if no cable shares its position.
        Kabel tempKabel = FindKabel(pos + new Vector3(0, -1, 0));
        PowerUnit powersupply = PowerUnit.FindPowerSupply(pos + new Vector3(0, -1, 0));
        if (tempKabel != null)
        {
            tempKabel.SetKablePower(newPower);
        }
        else if(powersupply != null)
        {
            // The PowerUnit is written directly and does not pass the value on, so power stops
            // there.
            powersupply.IsPowered = newPower;
        }
        tempKabel = FindKabel(pos + new Vector3(0, 1, 0));
        powersupply = PowerUnit.FindPowerSupply(pos + new Vector3(0, 1, 0));
        if (tempKabel != null)
        {
            tempKabel.SetKablePower(newPower);
        }
        else if (powersupply != null)
        {
            powersupply.IsPowered = newPower;
        }
        tempKabel = FindKabel(pos + new Vector3(0, 0, 1));
        powersupply = PowerUnit.FindPowerSupply(pos + new Vector3(0, 0, 1));
        if (tempKabel != null)
        {
            tempKabel.SetKablePower(newPower);
        }
        else if (powersupply != null)
        {
            powersupply.IsPowered = newPower;
        }
        tempKabel = FindKabel(pos + new Vector3(0, 0, -1));
        powersupply = PowerUnit.FindPowerSupply(pos + new Vector3(0, 0, -1));
        if (tempKabel != null)
        {
            tempKabel.SetKablePower(newPower);
        }
        else if (powersupply != null)
        {
            powersupply.IsPowered = newPower;
        }
        tempKabel = FindKabel(pos + new Vector3(-1, 0, 0));
        powersupply = PowerUnit.FindPowerSupply(pos + new Vector3(-1, 0, 0));
        if (tempKabel != null)
        {
            tempKabel.SetKablePower(newPower);
        }
        else if (powersupply != null)
        {
            powersupply.IsPowered = newPower;
        }
        tempKabel = FindKabel(pos + new Vector3(1, 0, 0));
        powersupply = PowerUnit.FindPowerSupply(pos + new Vector3(1, 0, 0));
        if (tempKabel != null)
        {
            tempKabel.SetKablePower(newPower);
        }
        else if (powersupply != null)
        {
            powersupply.IsPowered = newPower;
        }

        yield return 1;
    }
    public static void UpdateCableArroundPos(Vector3 pos)
    {
        Kabel tempKabel = FindKabel(pos + new Vector3(0, -1, 0));
        if (tempKabel != null)
        {
            tempKabel.UpdateKable();
        }
        tempKabel = FindKabel(pos + new Vector3(0, 1, 0));
        if (tempKabel != null)
        {
            tempKabel.UpdateKable();
        }
        tempKabel = FindKabel(pos + new Vector3(0, 0, 1));
        if (tempKabel != null)
        {
            tempKabel.UpdateKable();
        }
        tempKabel = FindKabel(pos + new Vector3(0, 0, -1));
        if (tempKabel != null)
        {
            tempKabel.UpdateKable();
        }
        tempKabel = FindKabel(pos + new Vector3(-1, 0, 0));
        if (tempKabel != null)
        {
            tempKabel.UpdateKable();
        }
        tempKabel = FindKabel(pos + new Vector3(1, 0, 0));
        if (tempKabel != null)
        {
            tempKabel.UpdateKable();
        }
    }
    public void UpdateKabelOutput()
    {
        // Outputs needs at least six entries, in the order Unten, Oben, Vorne, Rechts, Hinten,
        // Links, which differs from the order UpdateKable checks them.
        if (ConnectedUnten)
        {
            Outputs[0].gameObject.SetActive(true);
        }
        else
        {
            Outputs[0].gameObject.SetActive(false);
        }
        if (ConnectedOben)
        {
            Outputs[1].gameObject.SetActive(true);
        }
        else
        {
            Outputs[1].gameObject.SetActive(false);
        }
        if (ConnectedVorne)
        {
            Outputs[2].gameObject.SetActive(true);
        }
        else
        {
            Outputs[2].gameObject.SetActive(false);
        }
        if (ConnectedRechts)
        {
            Outputs[3].gameObject.SetActive(true);
        }
        else
        {
            Outputs[3].gameObject.SetActive(false);
        }
        if (ConnectedHinten)
        {
            Outputs[4].gameObject.SetActive(true);
        }
        else
        {
            Outputs[4].gameObject.SetActive(false);
        }
        if (ConnectedLinks)
        {
            Outputs[5].gameObject.SetActive(true);
        }
        else
        {
            Outputs[5].gameObject.SetActive(false);
        }
    }
    public static Kabel FindKabel(Vector3 pos)
    {
        foreach(Kabel child in allKable)
        {
            // Unity's Vector3 == compares with a small tolerance, so slight float drift still
            // matches; the first match is returned.
            if(child.myPos == pos)
            {
                return child;
            }
        }
        return null;
    }
    public static bool ShouldConnect(Vector3 pos)
    {
        foreach (Vector3 child in KableConnectTo)
        {
            if (child == pos)
            {
                return true;
            }
        }
        return false;
    }
}
