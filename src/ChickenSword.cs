/*
 * When the equipped sword has ID 17, each frame where the player's melee1 or melee1w flag is set
 * plays a random clip from chicken at this position and switches on the Sonic object's particle
 * emitter. The delay coroutine switches emission off again. Start finds the player components and
 * the Sonic object by tag, and Update looks each one up again whenever it is null.
 */
using System;
using System.Collections;
using UnityEngine;

public class ChickenSword : MonoBehaviour
{
    private void Start()
    {
        this.playerEquip = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerEquipment>();
        this.playerMove = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovement>();
        this.Sonic = GameObject.FindGameObjectWithTag("Sonic");
        // The length is stored once here, so clips added to chicken later are never picked.
        this.chickenlength = this.chicken.Length;
    }

    private void Update()
    {
        if (this.playerEquip == null)
        {
            this.playerEquip = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerEquipment>();
        }
        if (this.playerMove == null)
        {
            this.playerMove = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovement>();
        }
        if (this.Sonic == null)
        {
            this.Sonic = GameObject.FindGameObjectWithTag("Sonic");
        }
        // Both flags are tested on their own, so a frame with both set plays two clips.
        if (this.playerEquip.SwordID == 17)
        {
            if (this.playerMove.melee1)
            {
                // The int overload of Random.Range excludes chickenlength, so num stays a valid
                // index into chicken.
                int num = UnityEngine.Random.Range(0, this.chickenlength);
                this.Sonic.particleEmitter.emit = true;
                AudioSource.PlayClipAtPoint(this.chicken[num], base.transform.position, 1f);
                // StopAllCoroutines also stops any other coroutine running on this component, not
                // only delay.
                base.StopAllCoroutines();
                base.StartCoroutine(this.delay());
            }
            if (this.playerMove.melee1w)
            {
                int num2 = UnityEngine.Random.Range(0, this.chickenlength);
                this.Sonic.particleEmitter.emit = true;
                AudioSource.PlayClipAtPoint(this.chicken[num2], base.transform.position, 1f);
                base.StopAllCoroutines();
                base.StartCoroutine(this.delay());
            }
        }
    }

    /// <summary>
    /// Turns emission off one second after the latest attack; each attack stops the earlier wait.
    /// </summary>
    private IEnumerator delay()
    {
        yield return new WaitForSeconds(1f);
        this.Sonic.particleEmitter.emit = false;
        yield break;
    }

    private PlayerEquipment playerEquip;

    private PlayerMovement playerMove;

    public GameObject Sonic;

    public int chickenlength;

    public AudioClip[] chicken;
}
