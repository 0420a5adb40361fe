/*
 * The first call to PickedupKey gives the player one key, counts one tutorial objective and posts
 * a log tip. Every call sets die on the parent's PickupTerrainCollide.
 */
using UnityEngine;

public class KeyPickupTUT : MonoBehaviour
{
    private void Awake()
    {
        this.tutProgress = GameObject.FindGameObjectWithTag("Tut");
        this.Player = GameObject.FindGameObjectWithTag("Player");
    }

    public void PickedupKey()
    {
        // given limits the key and the objective to one, while later calls only set die.
        if (!this.given)
        {
            this.given = true;
            this.Player.GetComponent<PlayerStats>().Keys++;
            this.tutProgress.GetComponent<TutorialProgressScript>().ObjectivesCompleted++;
            GameObject gameObject = GameObject.FindGameObjectWithTag("Log");
            gameObject.SendMessage("AddLog", "Pro Tip: Bosses drop boss keys which unlock boss chests");
        }
        base.transform.parent.GetComponent<PickupTerrainCollide>().die = true;
    }

    public GameObject Player;

    public GameObject tutProgress;

    public bool BossKey;

    public bool given;
}
