/*
 * Holds a tutorial enemy's health and defense. Melee damage is reduced by DEF, while spell damage
 * applies in full. In the first Update where HP is 0 or lower, the enemy dies: it spawns a ragdoll
 * and optional extra gore, tells the three drop points to Spawn, gives the player EXPvalue
 * experience, aborts the parent's path request, counts one tutorial objective, posts a log tip and
 * destroys itself. Awake reads the path agent from the parent, so this object must have a parent
 * with a PathAgentComponent.
 */
using System;
using UnityEngine;

public class EnemyStatsTUT : MonoBehaviour
{
    private void Awake()
    {
        this.tutProgress = GameObject.FindGameObjectWithTag("Tut");
        this.given = false;
        this.Player = GameObject.FindGameObjectWithTag("Player");
        this.pathagent = base.gameObject.transform.parent.GetComponent<PathAgentComponent>();
    }

    private void Update()
    {
        // Death is checked once per frame, so a hit that takes HP to 0 takes effect in the next
        // Update, not inside the damage methods.
        if (this.HP <= 0)
        {
            UnityEngine.Object.Instantiate(this.Ragdoll, base.gameObject.transform.position, base.gameObject.transform.rotation);
            if (this.UsingExtraGore)
            {
                UnityEngine.Object.Instantiate(this.ExtraGore, this.ExtraLP.position, this.ExtraLP.rotation);
            }
            this.dLp1.SendMessage("Spawn");
            this.dLp2.SendMessage("Spawn");
            this.dLp3.SendMessage("Spawn");
            this.Player.SendMessage("AddEXP", this.EXPvalue);
            this.pathagent.AbortRequest();
            // given keeps the objective from being counted more than once if this block runs again
            // before the object is gone.
            if (!this.given)
            {
                this.given = true;
                this.tutProgress.GetComponent<TutorialProgressScript>().ObjectivesCompleted++;
            }
            GameObject gameObject = GameObject.FindGameObjectWithTag("Log");
            gameObject.SendMessage("AddLog", "Pro Tip: LOOOOT!!! (Reactions may vary)");
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    public void TakeDamageEnemy(int DAMrecieved)
    {
        // DEF is subtracted with a floor of 0, so a hit weaker than DEF does no damage.
        int num = DAMrecieved - this.DEF;
        if (num < 0)
        {
            num = 0;
        }
        // For example, 5 damage against DEF 2 removes 3 HP, and 1 damage against DEF 2 removes
        // none.
        this.HP -= num;
    }

    public void TakeDamageEnemySpell(int DAMrecievedSpell)
    {
        // Spell damage ignores DEF, and a negative amount raises HP.
        int hp = DAMrecievedSpell;
        this.HP -= hp;
    }

    public GameObject Player;

    private PathAgentComponent pathagent;

    public GameObject tutProgress;

    public bool given;

    public string Name;

    public int HP;

    public int DAM;

    public int DEF;

    public Transform dLp1;

    public Transform dLp2;

    public Transform dLp3;

    public int EXPvalue;

    public GameObject Ragdoll;

    public bool UsingExtraGore;

    public GameObject ExtraGore;

    public Transform ExtraLP;
}
