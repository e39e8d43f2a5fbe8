/*
 * A switch block that cables connect to. It lists its position in Kabel.KableConnectTo, lowers its
 * Trigger object while on, and pushes each new state to the adjacent cables.
 */
using UnityEngine;

public class PowerTrigger : MonoBehaviour {
    public bool IsPowered;
    public Vector3 myPos;
    public GameObject Trigger;

    void Start()
    {
        myPos = transform.position - new Vector3(0.5f, 0.5f, 0.5f);
        Kabel.KableConnectTo.Add(myPos);
        Kabel.UpdateCableArroundPos(myPos);

    }
    public void SetPowered(bool newPower)
    {
        IsPowered = newPower;
        UpdateTrigger();

        // SetPowered pushes the value even when it has not changed; neighbouring cables ignore
        // values they already hold.
        if(PlayerIO.currentPlayerIO != null)
        {
            PlayerIO.currentPlayerIO.StartCoroutine(Kabel.setPowerFromCablesAroundPos(myPos, IsPowered));

        }
    }
    public void TogglePower()
    {
        if (IsPowered)
        {
            IsPowered = false;
        }
        else
        {
            IsPowered = true;
        }
        UpdateTrigger();

        if (PlayerIO.currentPlayerIO != null)
        {
            PlayerIO.currentPlayerIO.StartCoroutine(Kabel.setPowerFromCablesAroundPos(myPos, IsPowered));
            
        }
    }
    void UpdateTrigger()
    {
        if (IsPowered)
        {
            Trigger.transform.localPosition = new Vector3(0,-0.25f,0);
        }
        else
        {
            Trigger.transform.localPosition = Vector3.zero;
        }
    }
    void OnDestroy()
    {
        // Removes one occurrence of myPos, then lets the adjacent cables drop their connector.
        Kabel.KableConnectTo.Remove(myPos);
        Kabel.UpdateCableArroundPos(myPos);
    }

}
