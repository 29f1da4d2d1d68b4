/*
 * Keeps one running damage total per damage type and prints the totals above zero into a
 * TextMeshPro text. Callers pass AddDamage an int type code, which a switch maps to one of forty
 * private counters. showDamage later rebuilds the text from those counters in its own fixed order,
 * and CloseDamageStatusMenu hides the menu object. The counters are the only state these methods
 * share. Nothing here resets them, so the text covers everything added since the component loaded
 * with its serialized starting values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UIElements;
using TMPro;
using UnityEngine.InputSystem;

/// <summary>
/// As a MonoBehaviour this lives on a GameObject, and its two GameObject references and the
/// serialized totals are filled in through the inspector.
/// </summary>
public class StatManager : MonoBehaviour
{
    /// <summary>
    /// One total for each GameManager.CommonEffectsIndex, in the same order, so AddDamage takes the
    /// int value of either.
    /// </summary>
    public enum DamageType
    {
        /// <summary>
        /// Values count up from 0 in this order, Default 0 through BoilingBlood 39, and callers
        /// pass them as plain ints. Inserting or moving a name renumbers every later value, so
        /// existing callers' damage would land in a different total.
        /// </summary>
        Default, DrainLife, ShadowBolt, PoisonNova, PoisonMist, PoisonOoze, RayOfFrost, IcePrison, FrostArmor,
        FlameSlash, Fireball, FireWheel, LightningBolt, Overload, LightningRod, DrainLifeDebuff, ChainDebuff,
        PoisonDebuff, PoisonPool, Confusion, Burn, Explode, Luna, Warrior, Archer, Mage, Ghost, Grim, Nibbles,
        Gooey, TheThing, Frosty, Tinsel, Halogi, Dragon, Leopald, Beat, Shock, Vaporize, BoilingBlood
    }

    /// <summary>
    /// Damage from effects with no total of their own, counted with the total they belong to.
    /// </summary>
    public enum Damage { Confusion = DamageType.Confusion, FrostChain = DamageType.Frosty }

    /// <summary>
    /// Only CloseDamageStatusMenu touches this object, and only to deactivate it; this class never
    /// activates it.
    /// </summary>
    [SerializeField]
    public GameObject DamageStatsMenu;
    /// <summary>
    /// Must carry a TextMeshProUGUI component. showDamage fetches it with GetComponent on every
    /// read and write; if the component is missing, GetComponent returns null and setting text
    /// throws a NullReferenceException.
    /// </summary>
    [SerializeField]
    public GameObject DamageText;

    /// <summary>
    /// Each total is serialized, so a value stored in the scene or prefab replaces the 0
    /// initializer at load. AddDamage is the only method here that changes any of them.
    /// </summary>
    [SerializeField]
    private int basicDamageTotal = 0;
    [SerializeField]
    private int drainLifeDamageTotal = 0;
    [SerializeField]
    private int shadowBoltDamageTotal = 0;
    [SerializeField]
    private int poisonNovaDamageTotal = 0;
    [SerializeField]
    private int PoisonMistDamageTotal = 0;
    [SerializeField]
    private int PoisonOozeDamageTotal = 0;
    [SerializeField]
    private int rayOfFrostDamageTotal = 0;
    [SerializeField]
    private int icePrisonDamageTotal = 0;
    [SerializeField]
    private int frostArmorDamageTotal = 0;
    [SerializeField]
    private int flameSlashDamageTotal = 0;
    [SerializeField]
    private int fireballDamageTotal = 0;
    [SerializeField]
    private int fireWheelDamageTotal = 0;
    [SerializeField]
    private int lightningBoltDamageTotal = 0;
    [SerializeField]
    private int overLoadDamageTotal = 0;
    [SerializeField]
    private int lightningRodDamageTotal = 0;
    [SerializeField]
    private int DrainLifeDebuffDamageTotal = 0;
    [SerializeField]
    private int chainDamageTotal = 0;
    [SerializeField]
    private int PoisonDebuffDamageTotal = 0;
    [SerializeField]
    private int PoisonPoolDamageTotal = 0;
    [SerializeField]
    private int ConfusionDamageTotal = 0;
    [SerializeField]
    private int BurnDamageTotal = 0;
    [SerializeField]
    private int ExplodeDamageTotal = 0;
    [SerializeField]
    private int LunaDamageTotal = 0;
    [SerializeField]
    private int WarriorDamageTotal = 0;
    [SerializeField]
    private int ArcherDamageTotal = 0;
    [SerializeField]
    private int MageDamageTotal = 0;
    [SerializeField]
    private int GhostDamageTotal = 0;
    [SerializeField]
    private int GrimDamageTotal = 0;
    [SerializeField]
    private int NibblesDamageTotal = 0;
    [SerializeField]
    private int GooeyDamageTotal = 0;
    [SerializeField]
    private int TheThingDamageTotal = 0;
    [SerializeField]
    private int FrostyDamageTotal = 0;
    [SerializeField]
    private int TinselDamageTotal = 0;
    [SerializeField]
    private int HalogiDamageTotal = 0;
    [SerializeField]
    private int DragonDamageTotal = 0;
    [SerializeField]
    private int LeopaldDamageTotal = 0;
    [SerializeField]
    private int BeatDamageTotal = 0;
    [SerializeField]
    private int shockDamageTotal = 0;
    [SerializeField]
    private int vaporizeDamageTotal = 0;
    [SerializeField]
    private int BoilingBloodDamageTotal = 0;

    /// <summary>
    /// Adds damageAmount to the total picked by type, which must equal a DamageType value (0 to 39)
    /// or a Damage value. Any other number matches no case, and the call changes nothing. The sums
    /// are plain int additions, so a negative amount lowers a total. Example: AddDamage(25,
    /// (int)Damage.FrostChain) passes 31, the value of DamageType.Frosty, so FrostyDamageTotal
    /// grows by 25.
    /// </summary>
    public void AddDamage(int damageAmount, int type)
    {
        // Cases match by value, so their order here, which differs slightly from the enum's, has
        // no effect on which total is picked.
        switch (type)
        {
            case (int)DamageType.Default:
                // Default (0) is the total that showDamage labels Basic Attack.
                basicDamageTotal += damageAmount; break;
            case (int)DamageType.ShadowBolt:
                shadowBoltDamageTotal += damageAmount; break;
            case (int)DamageType.DrainLife:
                drainLifeDamageTotal += damageAmount; break;
            case (int)DamageType.PoisonOoze:
                PoisonOozeDamageTotal += damageAmount; break;
            case (int)DamageType.PoisonNova:
                poisonNovaDamageTotal += damageAmount; break;
            case (int)DamageType.PoisonMist:
                PoisonMistDamageTotal += damageAmount; break;
            case (int)DamageType.RayOfFrost:
                rayOfFrostDamageTotal += damageAmount; break;
            case (int)DamageType.IcePrison:
                icePrisonDamageTotal += damageAmount; break;
            case (int)DamageType.FrostArmor:
                frostArmorDamageTotal += damageAmount; break;
            case (int)DamageType.FlameSlash:
                flameSlashDamageTotal += damageAmount; break;
            case (int)DamageType.Fireball:
                fireballDamageTotal += damageAmount; break;
            case (int)DamageType.FireWheel:
                fireWheelDamageTotal += damageAmount; break;
            case (int)DamageType.LightningBolt:
                lightningBoltDamageTotal += damageAmount; break;
            case (int)DamageType.Overload:
                overLoadDamageTotal += damageAmount; break;
            case (int)DamageType.LightningRod:
                lightningRodDamageTotal += damageAmount; break;
            case (int)DamageType.DrainLifeDebuff:
                DrainLifeDebuffDamageTotal += damageAmount; break;
            case (int)DamageType.ChainDebuff:
                chainDamageTotal += damageAmount; break;
            case (int)DamageType.PoisonDebuff:
                PoisonDebuffDamageTotal += damageAmount; break;
            case (int)DamageType.PoisonPool:
                PoisonPoolDamageTotal += damageAmount; break;
            // Also receives Damage.Confusion, which has this same value, 19.
            case (int)DamageType.Confusion:
                ConfusionDamageTotal += damageAmount; break;
            case (int)DamageType.Burn:
                BurnDamageTotal += damageAmount; break;
            case (int)DamageType.Explode:
                ExplodeDamageTotal += damageAmount; break;
            case (int)DamageType.Luna:
                LunaDamageTotal += damageAmount; break;
            case (int)DamageType.Warrior:
                WarriorDamageTotal += damageAmount; break;
            case (int)DamageType.Archer:
                ArcherDamageTotal += damageAmount; break;
            case (int)DamageType.Mage:
                MageDamageTotal += damageAmount; break;
            case (int)DamageType.Ghost:
                GhostDamageTotal += damageAmount; break;
            case (int)DamageType.Grim:
                GrimDamageTotal += damageAmount; break;
            case (int)DamageType.Nibbles:
                NibblesDamageTotal += damageAmount; break;
            case (int)DamageType.Gooey:
                GooeyDamageTotal += damageAmount; break;
            case (int)DamageType.TheThing:
                TheThingDamageTotal += damageAmount; break;
            // Also receives Damage.FrostChain, which has this same value, 31.
            case (int)DamageType.Frosty:
                FrostyDamageTotal += damageAmount; break;
            case (int)DamageType.Tinsel:
                TinselDamageTotal += damageAmount; break;
            case (int)DamageType.Halogi:
                HalogiDamageTotal += damageAmount; break;
            case (int)DamageType.Dragon:
                DragonDamageTotal += damageAmount; break;
            case (int)DamageType.Leopald:
                LeopaldDamageTotal += damageAmount; break;
            case (int)DamageType.Beat:
                BeatDamageTotal += damageAmount; break;
            case (int)DamageType.Shock:
                shockDamageTotal += damageAmount; break;
            case (int)DamageType.Vaporize:
                vaporizeDamageTotal += damageAmount; break;
            case (int)DamageType.BoilingBlood:
                BoilingBloodDamageTotal += damageAmount; break;
        }
    }

    /// <summary>
    /// Rebuilds the text from scratch on each call, appending one line per total above zero. The
    /// lines follow the order written below, not the enum order, so the menu order is set here. If
    /// every total is zero or below, the text stays empty. Example: with basicDamageTotal 120,
    /// fireballDamageTotal 45 and all others 0, the text becomes Basic Attack: 120, then Fireball
    /// Damage: 45, each line ending in a newline.
    /// </summary>
    public void showDamage()
    {
        // Clearing first keeps a second call from appending a duplicate copy of every line.
        DamageText.GetComponent<TMPro.TextMeshProUGUI>().text = "";

        // The > 0 test hides totals that were never added to, and also totals driven to zero or
        // below by negative amounts.
        if (basicDamageTotal > 0)
        {
            // Mathf.Round receives the int as a float. A whole number comes back unchanged, and
            // ToString prints a small one without decimals, such as 120.
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Basic Attack: " + Mathf.Round(basicDamageTotal).ToString() + "\n";
        }

        // Luna through Beat come next, then Warrior, Archer, Mage and Ghost, before the spell
        // totals.
        if (LunaDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Luna Damage: " + Mathf.Round(LunaDamageTotal).ToString() + "\n";
        }

        if (GrimDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Grim Damage: " + Mathf.Round(GrimDamageTotal).ToString() + "\n";
        }

        if (NibblesDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Nibbles Damage: " + Mathf.Round(NibblesDamageTotal).ToString() + "\n";
        }

        if (GooeyDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Gooey Damage: " + Mathf.Round(GooeyDamageTotal).ToString() + "\n";
        }

        if (TheThingDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "The Thing Damage: " + Mathf.Round(TheThingDamageTotal).ToString() + "\n";
        }

        // This line also shows damage added under Damage.FrostChain, since that feeds the same
        // total.
        if (FrostyDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Frosty Damage: " + Mathf.Round(FrostyDamageTotal).ToString() + "\n";
        }

        if (TinselDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Tinsel Damage: " + Mathf.Round(TinselDamageTotal).ToString() + "\n";
        }

        if (HalogiDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Halogi Damage: " + Mathf.Round(HalogiDamageTotal).ToString() + "\n";
        }

        if (DragonDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Dragon Damage: " + Mathf.Round(DragonDamageTotal).ToString() + "\n";
        }

        if (LeopaldDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Leopald Damage: " + Mathf.Round(LeopaldDamageTotal).ToString() + "\n";
        }

        if (BeatDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Beat Damage: " + Mathf.Round(BeatDamageTotal).ToString() + "\n";
        }

        if (WarriorDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Warrior Damage: " + Mathf.Round(WarriorDamageTotal).ToString() + "\n";
        }

        if (ArcherDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Archer Damage: " + Mathf.Round(ArcherDamageTotal).ToString() + "\n";
        }

        if (MageDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Mage Damage: " + Mathf.Round(MageDamageTotal).ToString() + "\n";
        }

        if (GhostDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Ghost Damage: " + Mathf.Round(GhostDamageTotal).ToString() + "\n";
        }

        // Spell totals follow, from Drain Life through Lightning Rod, and then the debuff and
        // effect totals.
        if (drainLifeDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Drain Life Damage: " + Mathf.Round(drainLifeDamageTotal).ToString() + "\n";
        }

        if (shadowBoltDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Shadowbolt Damage: " + Mathf.Round(shadowBoltDamageTotal).ToString() + "\n";
        }

        if (PoisonOozeDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Poison Ooze Damage: " + Mathf.Round(PoisonOozeDamageTotal).ToString() + "\n";
        }

        if (poisonNovaDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Poison Nova Damage: " + Mathf.Round(poisonNovaDamageTotal).ToString() + "\n";
        }

        if (PoisonMistDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Poison Mist Damage: " + Mathf.Round(PoisonMistDamageTotal).ToString() + "\n";
        }

        if (rayOfFrostDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Ray of Frost Damage: " + Mathf.Round(rayOfFrostDamageTotal).ToString() + "\n";
        }

        if (icePrisonDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Ice Prison Damage: " + Mathf.Round(icePrisonDamageTotal).ToString() + "\n";
        }

        if (frostArmorDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Frost Armor Damage: " + Mathf.Round(frostArmorDamageTotal).ToString() + "\n";
        }

        if (flameSlashDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Flame Slash Damage: " + Mathf.Round(flameSlashDamageTotal).ToString() + "\n";
        }

        if (fireballDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Fireball Damage: " + Mathf.Round(fireballDamageTotal).ToString() + "\n";
        }

        if (fireWheelDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Fire Wheel Damage: " + Mathf.Round(fireWheelDamageTotal).ToString() + "\n";
        }
        
        if (lightningBoltDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Lightning Bolt Damage: " + Mathf.Round(lightningBoltDamageTotal).ToString() + "\n";
        }

        if (overLoadDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Overload Damage: " + Mathf.Round(overLoadDamageTotal).ToString() + "\n";
        }

        if (lightningRodDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Lightning Rod Damage: " + Mathf.Round(lightningRodDamageTotal).ToString() + "\n";
        }

        if (DrainLifeDebuffDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Drainlife Debuff Damage: " + Mathf.Round(DrainLifeDebuffDamageTotal).ToString() + "\n";
        }

        // Fed only by the ChainDebuff case (16) in AddDamage.
        if (chainDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Chain Debuff Damage: " + Mathf.Round(chainDamageTotal).ToString() + "\n";
        }

        if (PoisonDebuffDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Poison Debuff Damage: " + Mathf.Round(PoisonDebuffDamageTotal).ToString() + "\n";
        }

        if (PoisonPoolDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Poison Pool Debuff Damage: " + Mathf.Round(PoisonPoolDamageTotal).ToString() + "\n";
        }

        // Includes damage added under Damage.Confusion, which shares this total.
        if (ConfusionDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Confusion Debuff Damage: " + Mathf.Round(ConfusionDamageTotal).ToString() + "\n";
        }

        if (BurnDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Burn Debuff Damage: " + Mathf.Round(BurnDamageTotal).ToString() + "\n";
        }

        if (ExplodeDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Explosion Damage: " + Mathf.Round(ExplodeDamageTotal).ToString() + "\n";
        }

        if (shockDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Shock Damage: " + Mathf.Round(shockDamageTotal).ToString() + "\n";
        }

        if (vaporizeDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Vaporize Damage: " + Mathf.Round(vaporizeDamageTotal).ToString() + "\n";
        }

        if (BoilingBloodDamageTotal > 0)
        {
            DamageText.GetComponent<TMPro.TextMeshProUGUI>().text += "Boiling Blood Damage: " + Mathf.Round(BoilingBloodDamageTotal).ToString() + "\n";
        }
    }

    /// <summary>
    /// Deactivates the menu object only. The totals and the text are left as they are, so
    /// reactivating the menu shows the same lines until showDamage runs again.
    /// </summary>
    public void CloseDamageStatusMenu()
    {
        DamageStatsMenu.SetActive(false);
    }
}
