using UnityEngine;

/// <summary>
/// The player: blocks and cables run their coroutines on it, and new blocks face its body's yaw.
/// </summary>
public class PlayerIO : MonoBehaviour {
    public static PlayerIO currentPlayerIO;
    public GameObject PlayerObject;

    void Awake()
    {
        currentPlayerIO = this;
    }
}
