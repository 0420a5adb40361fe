/*
 * Serves as the equipment catalogue. Each sword, shield and helmet has a numeric ID plus stat
 * fields, and three lookup methods turn an ID into a display name and push it onto the
 * PlayerEquipment component of the tagged Player. IDs join a category digit to a sequence number,
 * with swords from 11, shields from 21 and helmets from 31, so the tenth sword is 110 rather than
 * 20. Start rewrites every stat to fixed values, so those values, not inspector edits, are what
 * other code sees once play begins. LateUpdate finds the Player again whenever the reference reads
 * null, for example after the tagged object is destroyed.
 */
using UnityEngine;
using System.Collections.Generic; // Required when Using Dictionaries.
using System.Xml; // Required when using XML.

public class MasterEquipment : MonoBehaviour
{
    /// <summary>
    /// The three name methods need this set to an object with PlayerEquipment, or their final
    /// assignment throws.
    /// </summary>
    public GameObject Player;
    /// <summary>
    /// These hold the last matched name. An ID with no match leaves the previous name in place, or
    /// null if none was ever set.
    /// </summary>
    public string swordname;
    public string shieldname;
    public string helmetname;


    /// <summary>
    /// Each sword has four fields: its ID, a Dam value, an Element string and a Boost. The damage
    /// numbers are separate from the labels in GetSwordName, so changing KatanaDam does not change
    /// the "+6 Damage" text.
    /// </summary>
    public int WoodenSword = 11;
    public int WoodenSwordDam = 1;
    public string WoodenSwordElement = "Normal";
    public int WoodenSwordBoost = 0;
    public int ShortSword = 12;
    public int ShortSwordDam = 3;
    public string ShortSwordElement = "Normal";
    public int ShortSwordBoost = 0;
    public int LongSword = 13;
    public int LongSwordDam = 5;
    public string LongSwordElement = "Normal";
    public int LongSwordBoost = 0;
    public int Katana = 14;
    public int KatanaDam = 6;
    public string KatanaElement = "Normal";
    public int KatanaBoost = 0;
    public int KuzKatana = 15;
    public int KuzKatanaDam = 11;
    /// <summary>
    /// KuzKatana is the only sword whose element is not Normal.
    /// </summary>
    public string KuzKatanaElement = "Fire";
    public int KuzKatanaBoost = 0;
    public int Cleaver = 16;
    public int CleaverDam = 10;
    public string CleaverElement = "Normal";
    public int CleaverBoost = 0;
    public int Chicken = 17;
    public int ChickenDam = 4;
    public string ChickenElement = "Normal";
    public int ChickenBoost = 0;
    public int Mace = 18;
    public int MaceDam = 5;
    public string MaceElement = "Normal";
    public int MaceBoost = 0;
    public int BallofBC = 19;
    public int BallofBCDam = 9;
    public string BallofBCElement = "Normal";
    public int BallofBCBoost = 0;
    /// <summary>
    /// Swords past the ninth continue as 110, 111, 112 and 113 by appending the sequence number.
    /// They stay distinct from shield IDs, which begin at 21.
    /// </summary>
    public int Axe = 110;
    public int AxeDam = 8;
    public string AxeElement = "Normal";
    public int AxeBoost = 0;
    public int Maul = 111;
    public int MaulDam = 15;
    public string MaulElement = "Normal";
    public int MaulBoost = 0;
    public int KittenKiller = 112;
    public int KittenKillerDam = 13;
    public string KittenKillerElement = "Normal";
    public int KittenKillerBoost = 0;
    public int FireStaff = 113;
    public int FireStaffDam = 2;
    public string FireStaffElement = "Normal";
    public int FireStaffBoost = 0;

    /// <summary>
    /// Shields have only an ID and a def value, with no element or boost. Several def names drop
    /// the Shield suffix (GoldenTroydef, Sundef, the Kite and Spartan ones), so search by the
    /// shorter prefix.
    /// </summary>
    public int WSE = 21;
    public int WSEdef = 1;
    public int BasicShield = 22;
    public int BasicShielddef = 2;
    public int DecentShield = 23;
    public int DecentShielddef = 3;
    public int MagicShield = 24;
    public int MagicShielddef = 4;
    public int ConeShield = 25;
    public int ConeShielddef = 3;
    public int ChocoShield = 26;
    public int ChocoShielddef = 4;
    public int GoldenTroyShield = 27;
    public int GoldenTroydef = 7;
    public int SunShield = 28;
    public int Sundef = 6;
    public int BlueKiteShield = 29;
    public int BlueKitedef = 6;
    public int RedKiteShield = 210;
    public int RedKitedef = 6;
    public int BlackKiteShield = 211;
    public int BlackKitedef = 7;
    public int SpartanShield = 212;
    public int Spartandef = 8;

    /// <summary>
    /// Helmets carry def, Element and boost. HoIPdef is negative, so that helmet lowers defense
    /// while its boost is 6.
    /// </summary>
    public int DentedPOC = 31;
    public int DentedPOCdef = 1;
    public string DentedPOCElement = "Normal";
    public int DentedPOCboost = 0;
    public int KnightT = 32;
    public int KnightTdef = 2;
    public string KnightTElement = "Normal";
    public int KnightTboost = 2;
    public int AHelment = 33;
    public int AHelmentdef = 2;
    public string AHelmentElement = "Normal";
    public int AHelmentboost = 0;
    public int HoIP = 34;
    public int HoIPdef = -2;
    public string HoIPElement = "Normal";
    public int HoIPboost = 6;

    public int OctoHelm = 35;
    public int OctoHelmdef = 3;
    public string OctoHelmElement = "Normal";
    public int OctoHelmboost = 2;
    public int Bandana = 36;
    public int Bandanadef = 0;
    public string BandanaElement = "Normal";
    public int Bandanaboost = 2;
    public int ConeHelm = 37;
    public int ConeHelmdef = 4;
    public string ConeHelmElement = "Normal";
    public int ConeHelmboost = 0;
    public int Goggles = 38;
    public int Gogglesdef = 1;
    public string GogglesElement = "Normal";
    public int Gogglesboost = 3;
    public int spikeHelm = 39;
    public int spikeHelmdef = 4;
    public string spikeHelmElement = "Normal";
    public int spikeHelmboost = 2;
    public int wizardhat = 310;
    public int wizardhatdef = 0;
    public string wizardhatElement = "Normal";
    public int wizardhatboost = 0;


    /// <summary>
    /// Finding the Player in Awake lets name lookups work from the first frame. LateUpdate covers
    /// the reference being lost later.
    /// </summary>
    void Awake()
    {
        Player = GameObject.FindGameObjectWithTag("Player");

    }
    void LateUpdate()
    {
        if (Player == null)
        {
            Player = GameObject.FindGameObjectWithTag("Player");
        }
    }

    /// <summary>
    /// Start reassigns every catalogue value, and three differ from the field initializers:
    /// MagicShielddef becomes 2, AHelmentdef 3 and OctoHelmboost 4. The Start values are the ones
    /// in effect during play.
    /// </summary>
    void Start()
    {
        WoodenSword = 11;
        WoodenSwordDam = 1;
        WoodenSwordElement = "Normal";
        WoodenSwordBoost = 0;
        ShortSword = 12;
        ShortSwordDam = 3;
        ShortSwordElement = "Normal";
        ShortSwordBoost = 0;
        LongSword = 13;
        LongSwordDam = 5;
        LongSwordElement = "Normal";
        LongSwordBoost = 0;
        Katana = 14;
        KatanaDam = 6;
        KatanaElement = "Normal";
        KatanaBoost = 0;
        KuzKatana = 15;
        KuzKatanaDam = 11;
        KuzKatanaElement = "Fire";
        KuzKatanaBoost = 0;
        Cleaver = 16;
        CleaverDam = 10;
        CleaverElement = "Normal";
        CleaverBoost = 0;
        Chicken = 17;
        ChickenDam = 4;
        ChickenElement = "Normal";
        ChickenBoost = 0;
        Mace = 18;
        MaceDam = 5;
        MaceElement = "Normal";
        MaceBoost = 0;
        BallofBC = 19;
        BallofBCDam = 9;
        BallofBCElement = "Normal";
        BallofBCBoost = 0;
        Axe = 110;
        AxeDam = 8;
        AxeElement = "Normal";
        AxeBoost = 0;
        Maul = 111;
        MaulDam = 15;
        MaulElement = "Normal";
        MaulBoost = 0;
        KittenKiller = 112;
        KittenKillerDam = 13;
        KittenKillerElement = "Normal";
        KittenKillerBoost = 0;
        FireStaff = 113;
        FireStaffDam = 2;
        FireStaffElement = "Normal";
        FireStaffBoost = 0;

        WSE = 21;
        WSEdef = 1;
        BasicShield = 22;
        BasicShielddef = 2;
        DecentShield = 23;
        DecentShielddef = 3;
        MagicShield = 24;
        MagicShielddef = 2;
        ConeShield = 25;
        ConeShielddef = 3;
        ChocoShield = 26;
        ChocoShielddef = 4;
        GoldenTroyShield = 27;
        GoldenTroydef = 7;
        SunShield = 28;
        Sundef = 6;
        BlueKiteShield = 29;
        BlueKitedef = 6;
        RedKiteShield = 210;
        RedKitedef = 6;
        BlackKiteShield = 211;
        BlackKitedef = 7;
        SpartanShield = 212;
        Spartandef = 8;

        DentedPOC = 31;
        DentedPOCdef = 1;
        DentedPOCElement = "Normal";
        DentedPOCboost = 0;
        KnightT = 32;
        KnightTdef = 2;
        KnightTElement = "Normal";
        KnightTboost = 2;
        AHelment = 33;
        AHelmentdef = 3;
        AHelmentElement = "Normal";
        AHelmentboost = 0;
        HoIP = 34;
        HoIPdef = -2;
        HoIPElement = "Normal";
        HoIPboost = 6;
        OctoHelm = 35;
        OctoHelmdef = 3;
        OctoHelmElement = "Normal";
        OctoHelmboost = 4;
        Bandana = 36;
        Bandanadef = 0;
        BandanaElement = "Normal";
        Bandanaboost = 2;
        ConeHelm = 37;
        ConeHelmdef = 4;
        ConeHelmElement = "Normal";
        ConeHelmboost = 0;
        Goggles = 38;
        Gogglesdef = 1;
        GogglesElement = "Normal";
        Gogglesboost = 3;
        spikeHelm = 39;
        spikeHelmdef = 4;
        spikeHelmElement = "Normal";
        spikeHelmboost = 2;
        wizardhat = 310;
        wizardhatdef = 0;
        wizardhatElement = "Normal";
        wizardhatboost = 0;

    }
    /// <summary>
    /// Compares num with each sword ID in turn. The IDs are distinct, so at most one branch
    /// matches. When none matches, swordname keeps its earlier value, and that value is still
    /// pushed to the player below.
    /// </summary>
    public void GetSwordName(int num)
    {

        if (num == 11)
        {
            swordname = "Wooden Sword (x2 EXP)";
        }
        if (num == 12)
        {
            swordname = "Short Sword (+3 Damage)";
        }
        if (num == 13)
        {
            swordname = "Long Sword (+5 Damage)";
        }
        if (num == 14)
        {
            swordname = "Katana (+6 Damage)";
        }
        if (num == 15)
        {
            swordname = "Ravenmoor's Honor (+11 Damage)";
        }
        if (num == 16)
        {
            swordname = "Cleaver (+10 Damage)";
        }
        if (num == 17)
        {
            swordname = "Chicken (Bwaaaaaak!)";
        }
        if (num == 18)
        {
            swordname = "Mace (+5 Damage)";
        }
        if (num == 19)
        {
            swordname = "Ball of Ballcrushing (+9 Damage)";
        }
        if (num == 110)
        {
            swordname = "Axe (+8 Damage)";
        }
        if (num == 111)
        {
            swordname = "Maul (+15 Damage)";
        }
        if (num == 112)
        {
            swordname = "Kitten Killer (+13 Damage)";
        }
        if (num == 113)
        {
            swordname = "Fire Staff (FUEGO!)";
        }
        // Overwrites the player's displayed sword name every call, matched or not.
        Player.GetComponent<PlayerEquipment>().Swordname = swordname;
    }
    /// <summary>
    /// Uses the same lookup pattern for shield IDs 21 to 212. The label for 24 names a magic buff
    /// instead of a defense number.
    /// </summary>
    public void GetShieldName(int num)
    {
        if (num == 21)
        {
            shieldname = "Worst Shield Ever (+1 Defense)";
        }
        if (num == 22)
        {
            shieldname = "Basic Shield (+2 Defense)";
        }
        if (num == 23)
        {
            shieldname = "Probably could block your mom (+3 Defense)";
        }
        if (num == 24)
        {
            shieldname = "Magic Shield (Buffs Magic)";
        }
        if (num == 25)
        {
            shieldname = "Cone Shield (+3 Defense)";
        }
        if (num == 26)
        {
            shieldname = "Sprinkles (+4 Defense)";
        }
        if (num == 27)
        {
            shieldname = "Golden Troy (+7 Defense)";
        }
        if (num == 28)
        {
            shieldname = "Sun Shield (+6 Defense)";
        }
        if (num == 29)
        {
            shieldname = "Blue Kite Shield (+6 Defense)";
        }
        if (num == 210)
        {
            shieldname = "Red Kite Shield (+6 Defense)";
        }
        if (num == 211)
        {
            shieldname = "Black Kite Shield (+7 Defense)";
        }
        if (num == 212)
        {
            shieldname = "The Spartan (+8 Defense)";
        }

        Player.GetComponent<PlayerEquipment>().Shieldname = shieldname;
    }
    /// <summary>
    /// Covers helmet IDs 31 to 310. Labels quote either defense or boost; for example, 34 reads "+6
    /// Damage" from its boost, not its -2 def.
    /// </summary>
    public void GetHelmetName(int num)
    {
        if (num == 31)
        {
            helmetname = "Dented Piece of Crap (+1 Defense)";
        }
        if (num == 32)
        {
            helmetname = "Barbarian Helmet (+2 Damage)";
        }
        if (num == 33)
        {
            helmetname = "Feathered Helmet (+3 Defense)";
        }
        if (num == 34)
        {
            helmetname = "Helmet of Incredible Power (+6 Damage)";
        }
        if (num == 35)
        {
            helmetname = "Octo Helmet (+4 Damage)";
        }
        if (num == 36)
        {
            helmetname = "Bandana (+2 Damage)";
        }
        if (num == 37)
        {
            helmetname = "Cone Helmet (+4 Defense)";
        }
        if (num == 38)
        {
            helmetname = "Goggles (+3 Damage)";
        }
        if (num == 39)
        {
            helmetname = "Spike Helmet (+4 Defense)";
        }
        if (num == 310)
        {
            helmetname = "Wizard Hat (Mana Regen)";
        }

        Player.GetComponent<PlayerEquipment>().Helmetname = helmetname;
    }
}
