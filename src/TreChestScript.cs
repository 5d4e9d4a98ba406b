/*
 * Pays the player once from a treasure chest. Entering its trigger shows an open prompt. While the
 * player stays inside and BtnShoot.stratk is 1, it adds giveCash to GameInit.Money, spawns the
 * particle and opened-chest objects at its own pose, shows the amount and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class TreChestScript : MonoBehaviour
{
    /// <summary>
    /// The constructor sets a default payout of 100, which a value serialized on the object
    /// replaces.
    /// </summary>
    public TreChestScript() => giveCash = 100;
    public GameObject particle;

    public GameObject OpenTresurePref;

    public int giveCash;

    bool opened;

    public virtual void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player" && BtnShoot.stratk == 1 && !opened)
        {
            opened = true;
            GameInit.ShowMsgB = false;
            Object.Instantiate(particle, transform.position, transform.rotation);
            Object.Instantiate(OpenTresurePref, transform.position, transform.rotation);
            GameInit.Money += giveCash;
            // This message replaces the prompt set on entry, for example "Got $100" with the
            // default payout.
            GameInit.MsgTxtB = ("Got $" + giveCash);
            GameInit.ShowMsgB = true;
            // Destroy waits for the frame's end; the flag stops the calls before it from paying again.
            Object.Destroy(gameObject);
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            GameInit.MsgTxtB = "Press 'Shoot' button\nto open.";
            GameInit.ShowMsgB = true;
        }
    }

    public virtual void Main()
    {
    }
}
