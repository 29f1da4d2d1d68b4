/*
 * Rolls, shows and grants one loot reward, a flat stat bonus or a named rune, for a chest or shop
 * slot at rarity 3 (rare), 2 (uncommon) or anything else (common). GetRarity or GetEffect stores
 * the rarity and a random effect index. The 2D trigger handlers or ShowLoot then write that
 * effect's label into the UI through getRareEffectText or getUncommonEffectText. Looted or one of
 * the button handlers finally adds the bonus to the GlobalData singleton through CommonStats,
 * UncommonStats or RareStats. The text methods can swap an already-owned rune for Damage, so text
 * must be shown before the grant for the swap to take effect. The element weights in GlobalData
 * bias which element-based effects the random picks land on.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LootSetup : MonoBehaviour
{
    /// <summary>
    /// Branches throughout test for 3 and 2 and treat every other value as common. GetRarity and
    /// GetEffect set it, and ShopButton reads it to pick the price to charge.
    /// </summary>
    [SerializeField] public int Rarity;
    public int RarityIndex;
    /// <summary>
    /// Only the index that matches Rarity is used. Each value indexes both the matching label array
    /// and the matching Stats method. The text methods can overwrite the rare and uncommon indexes,
    /// so their final value is settled when the tooltip is shown.
    /// </summary>
    public CommonEffectsIndex commoneffectIndex;
    public UncommonEffectsIndex uncommoneffectIndex;
    public RareEffectsIndex rareeffectIndex;
    public int PageType = 0;
    [SerializeField] public int PageNum;
    /// <summary>
    /// Set by OnTriggerEnter2D and ShowLoot, and cleared by OnTriggerExit2D. Looted grants nothing
    /// while it is false.
    /// </summary>
    private bool OnLoot;
    /// <summary>
    /// In OnTriggerEnter2D, child 0 of this object must hold the title text and child 1 the
    /// description. If it is null, both OnTriggerEnter2D and ShowLoot leave the UI untouched.
    /// </summary>
    [SerializeField] public GameObject toolTip;
    [SerializeField] public GameObject TitleText;
    [SerializeField] public GameObject InfoText;
    /// <summary>
    /// MoneyTextText and ButtonText are used only when toolTip is set, and must then be assigned.
    /// ButtonText also needs a Button component, whose interactable flag controls whether the
    /// purchase can be made.
    /// </summary>
    [SerializeField] public GameObject MoneyTextText;
    [SerializeField] public GameObject ButtonText;
    /// <summary>
    /// Values 1 to 3 choose which ShopManager looted flag ShopButton raises. Any other value raises
    /// none, but the purchase still grants and charges.
    /// </summary>
    [SerializeField] public int ChestNumber;
    /// <summary>
    /// Must stay in the same order as CommonStrings. Its twelve members have the same names and
    /// values as the first twelve members of the other two enums, which lets switchElement's result
    /// be cast to any of them.
    /// </summary>
    public enum CommonEffectsIndex
    {
        Mana,
        Health,
        ManaRegen,
        Attack,
        DarkAttack,
        PoisonAttack,
        FireAttack,
        IceAttack,
        LightningAttack,
        MinionAttack,
        Damage,
        Crit
    };
    /// <summary>
    /// 42 members, each value indexing RareStrings. From MasterOfTheElements (18) onward,
    /// subtracting 18 gives the position in RareEffectsText. For example, Combustion is 29, 29 - 18
    /// = 11, and RareEffectsText.Combustion is 11.
    /// </summary>
    public enum RareEffectsIndex
    {
        Mana,
        Health,
        ManaRegen,
        Attack,
        DarkAttack,
        PoisonAttack,
        FireAttack,
        IceAttack,
        LightningAttack,
        MinionAttack,
        Damage,
        Crit,
        AttackSpeed,
        ProjectileSize,
        CooldownReduction,
        Duration,
        Luck,
        SkeletonMage,
        MasterOfTheElements,
        ConfluxOfElements,
        BloodPower,
        ShadowScar,
        SoulInfusion,
        Reduce,
        Recycle,
        Reuse,
        BrittleBones,
        FrozenTotheBone,
        ChillOfTheGrave,
        Combustion,
        WillowWisp,
        Cauterize,
        Conductivity,
        Overpower,
        Charge,
        Vaporize,
        IceyHot,
        FrostFever,
        BoilingBlood,
        SuperConductive,
        ShadowFlame,
        VampiricLightning
    };

    /// <summary>
    /// Positions in UniqueRareText, in the same order as the rune members at the end of
    /// RareEffectsIndex. getRareEffectText depends on that matching order.
    /// </summary>
    public enum RareEffectsText
    {
        MasterOfTheElements,
        ConfluxOfElements,
        BloodPower,
        ShadowScar,
        SoulInfusion,
        Reduce,
        Recycle,
        Reuse,
        BrittleBones,
        FrozenTotheBone,
        ChillOfTheGrave,
        Combustion,
        WillowWisp,
        Cauterize,
        Conductivity,
        Overpower,
        Charge,
        Vaporize,
        IceyHot,
        FrostFever,
        BoilingBlood,
        SuperConductive,
        ShadowFlame,
        VampiricLightning
    }

    /// <summary>
    /// One description per RareEffectsText member, 24 entries. Adding or moving a rune means
    /// changing this array, RareEffectsText and RareEffectsIndex together.
    /// </summary>
    public string[] UniqueRareText = new string[]
    {
        "get a 10% damage buff for each school of magic casted within 5 seconds",
        "Basic attack gets extra 25% damage for all elemental stats",
        "Converts 15% spell cost to health",
        "10% chance for shadow damage to apply debuff to have Dots deal double damage",
        "Whenever a basic minion duration runs out, all of next minion spawns of that type deal 20% more damage and last 10% longer",
        "When a poison enemy dies, reduce cooldown of spells by 10%",
        "When an enemy dies with poison, restore 5% health and mana",
        "When a poison enemy dies, 10% to create a poison pool",
        "Enemies afflicted by chill take 5% extra damage",
        "Enemies can now stack up to 3 stack of chill. At 3 stacks, the target gets frozen. Frozen targets take 10% more damage",
        "When an enemy dies with chill, 5% summon a basic minion",
        "When Burn triggers, 10% chance to deal 20% of its damage around the target",
        "When a burning target dies, summon a wisp that targets the nearest enemy and explodes for 30% fire damage left on burn",
        "When you cast a fire spell, heal 5% health",
        "Shock now damages nearby enemies for 30% lightning damage when you have the 'Reaction' rune. Number of enemies hit increased per level of 'Conductivity' rune",
        "Every times lightning spell is cast, deal 20% lightning damage to all enemies with shock",
        "When you cast a lightning spell, get a buff that increases lightning damage by 25%, and increase mana cost by 10% for 4 seconds. Buff stacks and refreshes",
        "When a target has burn and chill at the same time, apply the vaporize debuff. Vaporizes lasts for 2 seconds, and absorbs burn damage, and any ice and fire damage gets 20% of the damage added to buff. Upon experation, exlodes in area with all added damage",
        "When you cast a frost spell, gain a stack of frost power. Stacks up to 50. When you cast a fire spell, increase damages by 5% per stack and removes stacks. When you cast a fire spell, gain a buff of fire power. stacks up to 5, and reduces mana consumption of ice spells by 5% and increase damage. Once Stack is removed every 3 seconds",
        "Enemies gain frost fever debuff which has a chance 10% chance to double damage, and 30% chance to deal double damage with debuffs",
        "Adds new debuff called Boiling Blood. Boiling blood adds poison debuff damage from the target, and burn damage from the target, and deals that much damage over 5 seconds",
        "An enemy affected chill, and shock is applied, it instantly triggers its damage, at twice the power. Also shock damage amplicaication is increased from 20% to 40%",
        "Burn Damage now reduces it power by 1/4 instead of 1/2.",
        "Shock damage heals 5% damage done and of you have 'Reaction' and 'Conductivity' rune, it no longer has a range limit. "
    };

    /// <summary>
    /// Values index UncommonStrings. PartyTime is 18, which equals UncommonBasicMaxSize and marks
    /// the first member that has a description.
    /// </summary>
    public enum UncommonEffectsIndex
    {
        Mana,
        Health,
        ManaRegen,
        Attack,
        DarkAttack,
        PoisonAttack,
        FireAttack,
        IceAttack,
        LightningAttack,
        MinionAttack,
        Damage,
        Crit,
        AttackSpeed,
        ProjectileSize,
        CooldownReduction,
        Duration,
        SkeletonWarrior,
        SkeletonArcher,
        PartyTime,
        SoulPower,
        Vulnerable,
        CorrosiveBite,
        Gasoline,
        Reaction
    };
    /// <summary>
    /// Positions in UniqueUncommonText. Each equals the matching UncommonEffectsIndex value minus
    /// 18; for example, Gasoline is 22 - 18 = 4.
    /// </summary>
    public enum UncommonEffectsText
    {
        PartyTime,
        SoulPower,
        Vulnerable,
        CorrosiveBite,
        Gasoline,
        Reaction
    }

    /// <summary>
    /// Six descriptions, ordered like UncommonEffectsText.
    /// </summary>
    public string[] UniqueUncommonText = new string[]
    {
        "Immediately summon all basic minions at start of combat",
        "When an enemy dies to shadow spell damage, gain 5% damage buff. Stacks",
        "Enemies afflicted by chill have an extra 2% extra crit chance and 10% crit damage against targets from frost spells",
        "Minions deal 10% extra damage to poisoned enemies",
        "Burn triggers 10% faster. Also 5% chance not degrade damage",
        "Shock debuff now does 3 lightning damage every second for 3 seconds "
    };

    /// <summary>
    /// Labels indexed by RareEffectsIndex. "Frozen To The " + "Bone" is joined into a single
    /// element, so the array keeps exactly 42 entries aligned with the enum. The amounts shown
    /// should match what RareStats adds.
    /// </summary>
    private string[] RareStrings = new string[]
    {
        "Mana +10", 
        "Health +10", 
        "Mana Regen +4", 
        "Attack +4", 
        "Dark Attack +6", 
        "Poison Attack +6", 
        "Fire Attack +6", 
        "Ice Attack +6",
        "Lightning Attack +6",
        "Minion Attack 6",
        "Damage +12%",
        "Crit +5%",
        "Attack Speed 5%",
        "Projectile Size +25%",
        "Cooldown Reduction 6%",
        "Duration +10%",
        "Luck 3",
        "+1 skeleton mage",
        "Master of the elements",
        "Conflux of Elements",
        "Blood Power",
        "Shadow Scar",
        "Soul Infusion",
        "Reduce",
        "Recycle",
        "Reuse",
        "Brittle Bones",
        "Frozen To The " +
        "Bone",
        "Chill Of The Grave",
        "Combustion",
        "Willow Wisp",
        "Cauterize",
        "Conductivity",
        "Overpower",
        "Charge",
        "Vaporize",
        "Icey Hot",
        "Frost Fever",
        "Boiling Blood",
        "Super Conductive",
        "Shadow Flame",
        "Vampiric Lightning"
    };

    /// <summary>
    /// 24 labels indexed by UncommonEffectsIndex, with the amounts UncommonStats applies.
    /// </summary>
    private string[] UncommonStrings = new string[]
    {
        "Mana +5",
        "Health +5",
        "Mana Regen +2",
        "Attack +2",
        "Dark Attack +4",
        "Poison Attack +4",
        "Fire Attack +4",
        "Ice Attack +4",
        "Lightning Attack +4",
        "Minion Attack 4",
        "Damage +8%",
        "Crit +3%",
        "Attack Speed 2%",
        "Projectile Size +10%",
        "Cooldown Reduction 3%",
        "Duration +5%",
        "+1 skeleton warrior",
        "+1 Skeleton archer",
        "Party Time",
        "Soul Power",
        "Vulnerable",
        "Corrosive Bite",
        "Gasoline",
        "Reaction"
    };

    /// <summary>
    /// 12 labels indexed directly by commoneffectIndex in OnTriggerEnter2D and ShowLoot; common
    /// effects have no text method and never get a description.
    /// </summary>
    private string[] CommonStrings = new string[]
    {
        "Mana +2",
        "Health +2",
        "Mana Regen +1",
        "Attack +1",
        "Dark Attack +2",
        "Poison Attack +2",
        "Fire Attack +2",
        "Ice Attack +2",
        "Lightning Attack +2",
        "Minion Attack 2",
        "Damage +5%",
        "Crit +1%"
    };

    private int[] RareEffects = {10, 100};
    private int[] UncommonEffects = {5, 50};
    private int[] CommonEffects = {2, 10};

    /// <summary>
    /// The first enum value that gets a description appended: MasterOfTheElements for rare and
    /// PartyTime for uncommon, both 18. Indexes below these show only the label.
    /// </summary>
    public const int RareBasicMaxSize = 18;
    public const int UncommonBasicMaxSize = 18;

    /// <summary>
    /// Fires for any collider, because collision is never inspected. Hiding the tooltip and
    /// clearing OnLoot makes a later Looted call grant nothing.
    /// </summary>
    public void OnTriggerExit2D(Collider2D collision)
    {
        if(toolTip != null)
        {
            toolTip.SetActive(false);
        }
        OnLoot = false;
    }
    /// <summary>
    /// Fires for any collider. It fills the tooltip with the rarity title, the effect text and the
    /// price, then enables the purchase button only if GlobalData.Money covers that price.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D collision)
    {
        OnLoot = true;
        if(toolTip != null)
        {
            GameObject toolTipDescription = toolTip.transform.GetChild(1).gameObject;
            GameObject toolTipTitle = toolTip.transform.GetChild(0).gameObject;
            if (Rarity == 3)
            {
                toolTipTitle.GetComponentInChildren<TextMeshProUGUI>().text = "Rare";
                // getRareEffectText may replace an owned dual-element rune with Damage here, which
                // also changes rareeffectIndex for the later grant.
                toolTipDescription.GetComponentInChildren<TextMeshProUGUI>().text = getRareEffectText((int)rareeffectIndex);
                MoneyTextText.GetComponentInChildren<TextMeshProUGUI>().text = "50 Money";
            }
            else if (Rarity == 2)
            {
                toolTipTitle.GetComponentInChildren<TextMeshProUGUI>().text = "Uncommon";
                // getUncommonEffectText may replace an owned PartyTime with Damage here, which
                // also changes uncommoneffectIndex.
                toolTipDescription.GetComponentInChildren<TextMeshProUGUI>().text = getUncommonEffectText((int)uncommoneffectIndex);
                MoneyTextText.GetComponentInChildren<TextMeshProUGUI>().text = "25 Money";
            }
            else
            {
                toolTipTitle.GetComponentInChildren<TextMeshProUGUI>().text = "Common";
                toolTipDescription.GetComponentInChildren<TextMeshProUGUI>().text = CommonStrings[(int)commoneffectIndex];
                MoneyTextText.GetComponentInChildren<TextMeshProUGUI>().text = "10 Money";
            }
            // The button is disabled first, and each price check can only turn it back on. The
            // prices, 50, 25 and 10, match what ShopButton subtracts.
            ButtonText.GetComponentInChildren<TextMeshProUGUI>().text = "Purchase";
            ButtonText.SetActive(true);
            MoneyTextText.SetActive(true);
            ButtonText.GetComponent<Button>().interactable = false;
            // A Rarity outside 1 to 3 shows the common text and "10 Money", but no check here
            // matches it, so the button stays disabled.
            if (Rarity==3 && GlobalData.Instance.Money >= 50)
            {
                ButtonText.GetComponent<Button>().interactable = true;
            }
            if (Rarity==2 && GlobalData.Instance.Money >= 25)
            {
                ButtonText.GetComponent<Button>().interactable = true;
            }
            if (Rarity==1 && GlobalData.Instance.Money >= 10)
            {
                ButtonText.GetComponent<Button>().interactable = true;
            }
            toolTip.SetActive(true);
        }
    }

    /// <summary>
    /// Writes the same title and effect text into TitleText and InfoText instead of the tooltip's
    /// children, and shows no price or button. The null test is on toolTip even though TitleText
    /// and InfoText are the ones written.
    /// </summary>
    public void ShowLoot()
    {
        OnLoot = true;
        if (toolTip != null)
        {
            if (Rarity == 3)
            {
                TitleText.GetComponentInChildren<TextMeshProUGUI>().text = "Rare";
                InfoText.GetComponentInChildren<TextMeshProUGUI>().text = getRareEffectText((int)rareeffectIndex);

            }
            else if (Rarity == 2)
            {
                TitleText.GetComponentInChildren<TextMeshProUGUI>().text = "Uncommon";
                InfoText.GetComponentInChildren<TextMeshProUGUI>().text = getUncommonEffectText((int)uncommoneffectIndex);
            }
            else
            {
                TitleText.GetComponentInChildren<TextMeshProUGUI>().text = "Common";
                // As in OnTriggerEnter2D, common effects read CommonStrings directly.
                InfoText.GetComponentInChildren<TextMeshProUGUI>().text = CommonStrings[(int)commoneffectIndex];
            }
            toolTip.SetActive(true);
        }
    }

    public bool CheckIfOnLoot()
    {
        return OnLoot;
    }

    /// <summary>
    /// Maps a roll to a rarity using GlobalData.Luck. With Luck 0, a roll above 85 gives rare, 50
    /// to 85 gives uncommon, and below 50 gives common. With Luck 3, rare starts above 82 and
    /// uncommon at 46.
    /// </summary>
    public void GetRarity(int roll)
    {
        if(roll > 85 - GlobalData.Instance.Luck)
        {
            Rarity = 3;
        }
        else if(roll <= 85 - GlobalData.Instance.Luck && roll >= 50 - (GlobalData.Instance.Luck*1.5))
        {
            Rarity = 2;
        }
        else
        {
            Rarity = 1;
        }
        // GetEffect stores Rarity again and rolls the effect index for it.
        GetEffect(Rarity);
    }

    /// <summary>
    /// Grants the current effect only while OnLoot is true, and returns whether it did so. Every
    /// call made while OnLoot is true adds the bonus again.
    /// </summary>
    public bool Looted()
    {
        if (OnLoot) {
            Debug.Log("Rarity1: " + Rarity);
            if (Rarity == 3)
            {
                RareStats();
            }
            else if (Rarity == 2)
            {
                UncommonStats();
            }
            else
            {
                CommonStats();
            }
        }
        return OnLoot;
    }

    /// <summary>
    /// Grants the current effect with no OnLoot or money check. Both button handlers call it before
    /// doing their own bookkeeping.
    /// </summary>
    public void GenericButton()
    {
        if (Rarity == 3)
        {
            RareStats();
        }
        else if (Rarity == 2)
        {
            UncommonStats();
        }
        else
        {
            CommonStats();
        }
    }

    public void LootButton()
    {
        GenericButton();
        // Tells CombatManager, found on the GameManager singleton's object, that the loot was
        // taken.
        Singleton<GameManager>.Instance.GetComponent<CombatManager>().receivedLoot = true; 
    }

    /// <summary>
    /// Grants first, then marks the shop chest and subtracts the price. The balance is not checked
    /// here; OnTriggerEnter2D disables the button when GlobalData.Money is below the price.
    /// </summary>
    public void ShopButton()
    {
        GenericButton();
        if(ChestNumber == 1)
        {
            Singleton<GameManager>.Instance.GetComponent<ShopManager>().looted1 = true;
        }
        if (ChestNumber == 2)
        {
            Singleton<GameManager>.Instance.GetComponent<ShopManager>().looted2 = true;
        }
        if (ChestNumber == 3)
        {
            Singleton<GameManager>.Instance.GetComponent<ShopManager>().looted3 = true;
        }
        
        // The price follows the same rarity branches as the grant, so a Rarity outside 1 to 3 is
        // charged 10.
        if (Rarity == 3)
        {
            GlobalData.Instance.Money -= 50;
        }
        else if (Rarity == 2)
        {
            GlobalData.Instance.Money -= 25;
        }
        else
        {
            GlobalData.Instance.Money -= 10;
        }
    }
    
    public int ReadRarity() 
    {
        return Rarity;
    }

    /// <summary>
    /// Stores the rarity and picks a uniform index. Random.Range with ints excludes its maximum, so
    /// rare draws 0 to 41, uncommon 0 to 23 and common 0 to 11. It always returns 0.
    /// </summary>
    public int GetEffect(int rarity)
    {
        Rarity = rarity;
        if (rarity == 3) 
        {
            rareeffectIndex = (RareEffectsIndex)Random.Range(0, RareStrings.Length);
            // A drawn element attack is redrawn with switchElement, which can only return Attack
            // or one of the five element attacks (3 to 8). That result never falls into the
            // dual-element range checked next.
            if (rareeffectIndex == RareEffectsIndex.DarkAttack
                || rareeffectIndex == RareEffectsIndex.PoisonAttack
                || rareeffectIndex == RareEffectsIndex.FireAttack
                || rareeffectIndex == RareEffectsIndex.IceAttack
                || rareeffectIndex == RareEffectsIndex.LightningAttack)
            {
                rareeffectIndex = (RareEffectsIndex)switchElement();
            }
            // Vaporize through VampiricLightning are rerolled into the single-element runes from
            // BloodPower to Charge (or Attack), so GetEffect never leaves a rare chest on them.
            if (rareeffectIndex >= RareEffectsIndex.Vaporize
                && rareeffectIndex <= RareEffectsIndex.VampiricLightning)
            {
                rareeffectIndex = (RareEffectsIndex)RareElementPool();
            }
        }
        else if (rarity == 2)
        {
            uncommoneffectIndex = (UncommonEffectsIndex)Random.Range(0, UncommonStrings.Length);
            if (uncommoneffectIndex == UncommonEffectsIndex.DarkAttack
                || uncommoneffectIndex == UncommonEffectsIndex.PoisonAttack 
                || uncommoneffectIndex == UncommonEffectsIndex.FireAttack 
                || uncommoneffectIndex == UncommonEffectsIndex.IceAttack 
                || uncommoneffectIndex == UncommonEffectsIndex.LightningAttack)
            {
                uncommoneffectIndex = (UncommonEffectsIndex)switchElement();
            }
            // Element runes are redrawn with UncommonElementPool, which returns either the
            // weighted element's rune or Attack. PartyTime and the flat bonuses are kept as drawn.
            if (uncommoneffectIndex == UncommonEffectsIndex.SoulPower
                || uncommoneffectIndex == UncommonEffectsIndex.Vulnerable
                || uncommoneffectIndex == UncommonEffectsIndex.CorrosiveBite
                || uncommoneffectIndex == UncommonEffectsIndex.Gasoline
                || uncommoneffectIndex == UncommonEffectsIndex.Reaction)
            {
                uncommoneffectIndex = (UncommonEffectsIndex)UncommonElementPool();
            }
        }
        else
        {
            // Common draws only reroll the element attacks, because the common pool has no runes.
            commoneffectIndex = (CommonEffectsIndex)Random.Range(0, CommonStrings.Length);
            if (commoneffectIndex == CommonEffectsIndex.DarkAttack
                || commoneffectIndex == CommonEffectsIndex.PoisonAttack
                || commoneffectIndex == CommonEffectsIndex.FireAttack
                || commoneffectIndex == CommonEffectsIndex.IceAttack
                || commoneffectIndex == CommonEffectsIndex.LightningAttack)
            {
                commoneffectIndex = (CommonEffectsIndex)switchElement();
            }
        }
        return 0;
    }

    /// <summary>
    /// Hides this loot object and clears the mesh of the first text component found under the
    /// tooltip. toolTip must be assigned for this call.
    /// </summary>
    public void DisableActive()
    {
        this.gameObject.SetActive(false);
        toolTip.GetComponentInChildren<TextMeshProUGUI>().ClearMesh();
        
    }
    public void Setactive()
    {
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Each matching branch adds its bonus and returns. The last line therefore runs for Crit and
    /// for any value not matched above. Damage is a fraction (0.05 means 5%), while CritChance
    /// counts whole percentage points.
    /// </summary>
    public void CommonStats()
    {
        Debug.Log("Common effect: " + commoneffectIndex);
        if (commoneffectIndex == CommonEffectsIndex.Mana)
        {
            GlobalData.Instance.ManaIncrease += 2;
            return;
        }
        if (commoneffectIndex == CommonEffectsIndex.Health)
        {
            GlobalData.Instance.HealthIncrease += 2;
            return;
        }
        if (commoneffectIndex == CommonEffectsIndex.ManaRegen)
        {
            GlobalData.Instance.ManaRegen += 1;
            return;
        }
        if (commoneffectIndex == CommonEffectsIndex.Attack)
        {
            GlobalData.Instance.AttackPower += 1;
            return;
        }
        if (commoneffectIndex == CommonEffectsIndex.DarkAttack)
        {
            GlobalData.Instance.DarkAttackPower += 2;
            return;
        }
        if (commoneffectIndex == CommonEffectsIndex.PoisonAttack)
        {
            GlobalData.Instance.PoisonAttackPower += 2;
            return;
        }
        if (commoneffectIndex == CommonEffectsIndex.FireAttack)
        {
            GlobalData.Instance.FireAttackPower += 2;
            return;
        }
        if (commoneffectIndex == CommonEffectsIndex.IceAttack)
        {
            GlobalData.Instance.IceAttackPower += 2;
            return;
        }
        if (commoneffectIndex == CommonEffectsIndex.LightningAttack)
        {
            GlobalData.Instance.LightningAttackPower += 2;
            return;
        }
        if (commoneffectIndex == CommonEffectsIndex.MinionAttack)
        {
            GlobalData.Instance.MinionDamage += 2;
            return;
        }
        if (commoneffectIndex == CommonEffectsIndex.Damage)
        {
            GlobalData.Instance.Damage += .05f;
            return;
        }
        // Reached for Crit, and for any commoneffectIndex outside the eleven values tested above.
        GlobalData.Instance.CritChance += 1;
    }

    /// <summary>
    /// Same pattern as CommonStats with the uncommon amounts. If uncommoneffectIndex matches no
    /// member, nothing is added.
    /// </summary>
    public void UncommonStats()
    {
        if (uncommoneffectIndex == UncommonEffectsIndex.Mana)
        {
            GlobalData.Instance.ManaIncrease += 5;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.Health)
        {
            GlobalData.Instance.HealthIncrease += 5;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.ManaRegen)
        {
            GlobalData.Instance.ManaRegen += 2;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.Attack)
        {
            GlobalData.Instance.AttackPower += 2;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.DarkAttack)
        {
            GlobalData.Instance.DarkAttackPower += 4;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.PoisonAttack)
        {
            GlobalData.Instance.PoisonAttackPower += 4;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.FireAttack)
        {
            GlobalData.Instance.FireAttackPower += 4;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.IceAttack)
        {
            GlobalData.Instance.IceAttackPower += 4;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.LightningAttack)
        {
            GlobalData.Instance.LightningAttackPower += 4;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.MinionAttack)
        {
            GlobalData.Instance.MinionDamage += 4;
            return;
        }
        // This branch does not return, but none of the later checks can match Damage, so only the
        // 0.08 is added.
        if (uncommoneffectIndex == UncommonEffectsIndex.Damage)
        {
            GlobalData.Instance.Damage += .08f;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.Crit)
        {
            GlobalData.Instance.CritChance += 3;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.AttackSpeed)
        {
            GlobalData.Instance.AttackSpeed += .02f;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.ProjectileSize)
        {
            GlobalData.Instance.ProjectileSize += .1f;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.CooldownReduction)
        {
            GlobalData.Instance.CooldownReduction += .03f;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.Duration)
        {
            GlobalData.Instance.Duration += .05f;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.SkeletonWarrior)
        {
            GlobalData.Instance.WarriorMinionCount += 1;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.SkeletonArcher)
        {
            GlobalData.Instance.ArcherMinionCount += 1;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.PartyTime)
        {
            GlobalData.Instance.PartyTimeRune += 1;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.SoulPower)
        {
            GlobalData.Instance.SoulPowerRune += 1;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.Vulnerable)
        {
            GlobalData.Instance.VulnerableRune += 1;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.CorrosiveBite)
        {
            GlobalData.Instance.CorrosiveBiteRune += 1;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.Gasoline)
        {
            GlobalData.Instance.GasolineRune += 1;
            return;
        }
        if (uncommoneffectIndex == UncommonEffectsIndex.Reaction)
        {
            GlobalData.Instance.ReactionRune += 1;
            return;
        }
    }
    /// <summary>
    /// Same pattern with the rare amounts. Runes add one to their GlobalData counter, which is also
    /// what getRareEffectText checks to decide whether a dual-element rune is already owned.
    /// </summary>
    public void RareStats()
    {
        if (rareeffectIndex == RareEffectsIndex.Mana)
        {
            GlobalData.Instance.ManaIncrease += 10;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.Health)
        {
            GlobalData.Instance.HealthIncrease += 10;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.ManaRegen)
        {
            GlobalData.Instance.ManaRegen += 4;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.Attack)
        {
            GlobalData.Instance.AttackPower += 4;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.DarkAttack)
        {
            GlobalData.Instance.DarkAttackPower += 6;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.PoisonAttack)
        {
            GlobalData.Instance.PoisonAttackPower += 6;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.FireAttack)
        {
            GlobalData.Instance.FireAttackPower += 6;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.IceAttack)
        {
            GlobalData.Instance.IceAttackPower += 6;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.LightningAttack)
        {
            GlobalData.Instance.LightningAttackPower += 6;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.MinionAttack)
        {
            GlobalData.Instance.MinionDamage += 6;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.Damage)
        {
            GlobalData.Instance.Damage += .12f;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.Crit)
        {
            GlobalData.Instance.CritChance += 5;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.AttackSpeed)
        {
            GlobalData.Instance.AttackSpeed += .05f;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.ProjectileSize)
        {
            GlobalData.Instance.ProjectileSize += .25f;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.CooldownReduction)
        {
            GlobalData.Instance.CooldownReduction += .06f;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.Duration)
        {
            GlobalData.Instance.Duration += .1f;
            return;
        }
        // Luck feeds GetRarity. Each rare Luck pick lowers the rare threshold by 3 and the
        // uncommon floor by 4.5.
        if (rareeffectIndex == RareEffectsIndex.Luck)
        {
            GlobalData.Instance.Luck += 3;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.SkeletonMage)
        {
            GlobalData.Instance.MageMinionCount += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.MasterOfTheElements)
        {
            GlobalData.Instance.MasterOfTheElementsRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.ConfluxOfElements)
        {
            GlobalData.Instance.ConfluxOfElementsRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.BloodPower)
        {
            GlobalData.Instance.BloodPowerRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.ShadowScar)
        {
            GlobalData.Instance.ShadowScarRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.SoulInfusion)
        {
            GlobalData.Instance.SoulInfusionRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.Reduce)
        {
            GlobalData.Instance.ReduceRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.Recycle)
        {
            GlobalData.Instance.RecycleRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.Reuse)
        {
            GlobalData.Instance.ReuseRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.BrittleBones)
        {
            GlobalData.Instance.BrittleBonesRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.FrozenTotheBone)
        {
            GlobalData.Instance.FrozenTotheBoneRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.ChillOfTheGrave)
        {
            GlobalData.Instance.ChillOfTheGraveRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.Combustion)
        {
            GlobalData.Instance.CombustionRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.Cauterize)
        {
            GlobalData.Instance.CauterizeRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.WillowWisp)
        {
            GlobalData.Instance.WillowWispRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.Conductivity)
        {
            GlobalData.Instance.ConductivityRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.Overpower)
        {
            GlobalData.Instance.OverpowerRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.Charge)
        {
            GlobalData.Instance.ChargeRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.Vaporize)
        {
            GlobalData.Instance.VaporizeRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.IceyHot)
        {
            GlobalData.Instance.IceyHotRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.FrostFever)
        {
            GlobalData.Instance.FrostFeverRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.BoilingBlood)
        {
            GlobalData.Instance.BoilingBloodRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.SuperConductive)
        {
            GlobalData.Instance.SuperConductiveRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.ShadowFlame)
        {
            GlobalData.Instance.ShadowFlameRune += 1;
            return;
        }
        if (rareeffectIndex == RareEffectsIndex.VampiricLightning)
        {
            GlobalData.Instance.VampiricLightningRune += 1;
            return;
        }
        
    }

    /// <summary>
    /// Builds the tooltip text for a RareEffectsIndex value. Indexes 0 to 17 return just the label,
    /// 18 to 34 add their description, and 35 to 41 add a description unless that rune is already
    /// owned. Any other index returns empty text.
    /// </summary>
    public string getRareEffectText(int index)
    {
        if (index < RareBasicMaxSize)
        {
            return RareStrings[index];
        }
        // Only MasterOfTheElements and Vaporize put a blank line between the label and the
        // description; the others use a single newline.
        if (index == RareBasicMaxSize)
        {
            return RareStrings[index] +"\n\n"+ UniqueRareText[(int)RareEffectsText.MasterOfTheElements];
        }
        if (index == RareBasicMaxSize+1)
        {
            return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.ConfluxOfElements];
        }
        if (index == RareBasicMaxSize+2)
        {
            return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.BloodPower];
        }
        if (index == RareBasicMaxSize+3)
        {
            return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.ShadowScar];
        }
        if (index == RareBasicMaxSize+4)
        {
            return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.SoulInfusion];
        }
        if (index == RareBasicMaxSize+5)
        {
            return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.Reduce];
        }
        if (index == RareBasicMaxSize+6)
        {
            return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.Recycle];
        }
        if (index == RareBasicMaxSize+7)
        {
            return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.Reuse];
        }
        if (index == RareBasicMaxSize+8)
        {
            return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.BrittleBones];
        }
        if (index == RareBasicMaxSize+9)
        {
            return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.FrozenTotheBone];
        }
        // Combustion (29) is tested before ChillOfTheGrave (28). Each test is an exact match, so
        // the order does not change the result.
        if (index == RareBasicMaxSize+11)
        {
            return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.Combustion];
        }
        if (index == RareBasicMaxSize + 10)
        {
            return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.ChillOfTheGrave];
        }
        if (index == RareBasicMaxSize + 12)
        {
            return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.WillowWisp];
        }
        if (index == RareBasicMaxSize + 13)
        {
            return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.Cauterize];
        }
        if (index == RareBasicMaxSize + 14)
        {
            return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.Conductivity];
        }
        if (index == RareBasicMaxSize + 15)
        {
            return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.Overpower];
        }
        if (index == RareBasicMaxSize + 16)
        {
            return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.Charge];
        }
        // Vaporize through VampiricLightning are the dual-element runes. If the player already owns one, the chest
        // is switched to Damage here, so this text call changes what RareStats later grants, not
        // just what is shown.
        if (index == (int)RareEffectsIndex.Vaporize)
        {
            // After the swap, rareeffectIndex is Damage (10), so later calls show "Damage +12%"
            // and RareStats adds 0.12 instead of a second Vaporize.
            if (GlobalData.Instance.VaporizeRune >= 1)
            {
                Debug.Log("Replacing Vaporize with Damage");
                rareeffectIndex = RareEffectsIndex.Damage;
                return RareStrings[(int)rareeffectIndex];
            }
            else
            {
                return RareStrings[index] + "\n\n" + UniqueRareText[(int)RareEffectsText.Vaporize];
            }
        }
        if (index == (int)RareEffectsIndex.IceyHot)
        {
            if (GlobalData.Instance.IceyHotRune >= 1)
            {
                Debug.Log("Replacing IceyHot with Damage");
                rareeffectIndex = RareEffectsIndex.Damage;
                return RareStrings[(int)rareeffectIndex];
            }
            else
            {
                return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.IceyHot];
            }
        }
            
        if (index == (int)RareEffectsIndex.FrostFever)
        {
            if (GlobalData.Instance.FrostFeverRune >= 1)
            {
                Debug.Log("Replacing FrostFever with Damage");
                rareeffectIndex = RareEffectsIndex.Damage;
                return RareStrings[(int)rareeffectIndex];
            }
            else
            {
                return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.FrostFever];
            }
        }
            
        if (index == (int)RareEffectsIndex.BoilingBlood)
        {
            if (GlobalData.Instance.BoilingBloodRune >= 1)
            {
                Debug.Log("Replacing BoilingBlood with Damage");
                rareeffectIndex = RareEffectsIndex.Damage;
                return RareStrings[(int)rareeffectIndex];
            }
            else
            {
                return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.BoilingBlood];
            }
                
        }
            
        if (index == (int)RareEffectsIndex.SuperConductive)
        {
            if (GlobalData.Instance.SuperConductiveRune >= 1)
            {
                Debug.Log("Replacing SuperConductive with Damage");
                rareeffectIndex = RareEffectsIndex.Damage;
                return RareStrings[(int)rareeffectIndex];
            }
            else
            {
                return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.SuperConductive];
            }
                
        }
            
        if (index == (int)RareEffectsIndex.ShadowFlame)
        {
            if (GlobalData.Instance.ShadowFlameRune >= 1)
            {
                Debug.Log("Replacing ShadowFlame with Damage");
                rareeffectIndex = RareEffectsIndex.Damage;
                return RareStrings[(int)rareeffectIndex];
            }
            else
            {
                return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.ShadowFlame];
            }
        }
            
        if (index == (int)RareEffectsIndex.VampiricLightning)
        {
            if (GlobalData.Instance.VampiricLightningRune >= 1)
            {
                Debug.Log("Replacing VampiricLightning with Damage");
                rareeffectIndex = RareEffectsIndex.Damage;
                return RareStrings[(int)rareeffectIndex];
            }
            else
            {
                return RareStrings[index] + "\n" + UniqueRareText[(int)RareEffectsText.VampiricLightning];
            }
        }
        // Reached only for an index past VampiricLightning (41).
        return "";
    }

    /// <summary>
    /// Builds the text for an UncommonEffectsIndex value. Below 18 only the label is returned, and
    /// 18 to 23 add their description. Only PartyTime is swapped when already owned; the element
    /// runes are shown and stacked every time.
    /// </summary>
    public string getUncommonEffectText(int index)
    {
        if (index < UncommonBasicMaxSize)
        {
            return UncommonStrings[index];
        }
        if (index == UncommonBasicMaxSize)
        {
            // Setting uncommoneffectIndex to Damage (10) makes the tooltip read "Damage +8%", and
            // UncommonStats then adds 0.08 instead of a second PartyTime.
            if (GlobalData.Instance.PartyTimeRune >= 1)
            {
                Debug.Log("Replacing Party time with Damage");
                uncommoneffectIndex = UncommonEffectsIndex.Damage;
                return UncommonStrings[(int)uncommoneffectIndex];
            }
            else
            {
                return UncommonStrings[index] + "\n\n" + UniqueUncommonText[(int)UncommonEffectsText.PartyTime];
            }
        }
        // Indexes 19 to 23 map to UniqueUncommonText by subtracting 18; for example, 19 gives
        // position 1, SoulPower.
        if (index == UncommonBasicMaxSize + 1)
        {
            return UncommonStrings[index] + "\n\n" + UniqueUncommonText[(int)UncommonEffectsText.SoulPower];
        }
        if (index == UncommonBasicMaxSize + 2)
        {
            return UncommonStrings[index] + "\n\n" + UniqueUncommonText[(int)UncommonEffectsText.Vulnerable];
        }
        if (index == UncommonBasicMaxSize + 3)
        {
            return UncommonStrings[index] + "\n\n" + UniqueUncommonText[(int)UncommonEffectsText.CorrosiveBite];
        }
        if (index == UncommonBasicMaxSize + 4)
        {
            return UncommonStrings[index] + "\n\n" + UniqueUncommonText[(int)UncommonEffectsText.Gasoline];
        }
        if (index == UncommonBasicMaxSize + 5)
        {
            return UncommonStrings[index] + "\n\n" + UniqueUncommonText[(int)UncommonEffectsText.Reaction];
        }
        return "";
    }

    /// <summary>
    /// Picks an element with a weighted roll and returns its Attack-family value. GetEffect casts
    /// the result into all three effect enums, which works because those values are the same in
    /// each.
    /// </summary>
    public int switchElement()
    {
        int roll = Random.Range(0, 100);
        // Attack is the same value in every effect enum, and a roll outside all element bands
        // returns it.
        int type = (int)CommonEffectsIndex.Attack;
        bool dark = false;
        bool poison = false;
        bool ice = false;
        bool fire = false;
        bool lightning = false;

        // Each band is 4 wide plus 13 for every point of that element's weight in GlobalData. With
        // all weights at 0, the bands cover 0 to 19, so a roll of 20 to 99 (80%) returns plain
        // Attack. With DarkWeight 2, dark covers 0 to 29.
        int dw = 4 + (GlobalData.Instance.DarkWeight * 13);
        int pw = 4 + (GlobalData.Instance.PoisonWeight * 13);
        int iw = 4 + (GlobalData.Instance.IceWeight * 13);
        int fw = 4 + (GlobalData.Instance.FireWeight * 13);
        int lw = 4 + (GlobalData.Instance.LightningWeight * 13);


        // The bands follow each other in the order dark, poison, ice, fire, lightning, so at most
        // one flag is set. When their total passes 100, the later bands shrink or disappear. For
        // example, DarkWeight 8 gives dw = 108, and every roll is dark.
        if (0<= roll && roll < dw)
        {
            dark = true;
        } 
        if(dw <= roll && roll < pw + dw)
        {
            poison = true;
        }
        if(pw + dw <= roll && roll < pw + dw + iw)
        {
            ice = true;
        }
        if(pw + dw + iw <= roll && roll < pw + dw + iw + fw)
        {
            fire = true;
        }
        if(pw + dw + iw + fw <= roll && roll < pw + dw + iw + fw + lw)
        {
            lightning = true;
        }

        // Only one flag can be true, so at most one of these assignments replaces the Attack
        // default.
        if (dark)
        {
            type = (int)CommonEffectsIndex.DarkAttack;
        }
        if(poison)
        {
            type = (int)CommonEffectsIndex.PoisonAttack;
        }
        if(ice)
        {
            type = (int)CommonEffectsIndex.IceAttack;
        }
        if(fire)
        {
            type = (int)CommonEffectsIndex.FireAttack;
        }
        if (lightning)
        {
            type = (int)CommonEffectsIndex.LightningAttack;
        }
        return type;
    }

    /// <summary>
    /// Maps the weighted element to its uncommon rune: dark to SoulPower, poison to CorrosiveBite,
    /// ice to Vulnerable, fire to Gasoline, lightning to Reaction. Uses the same band layout as
    /// switchElement.
    /// </summary>
    public int UncommonElementPool()
    {
        // Uses its own roll, separate from any roll made by switchElement.
        int roll = Random.Range(0, 100);
        // A roll outside the element bands turns a rune into a plain Attack +2.
        int type = (int)UncommonEffectsIndex.Attack;
        bool dark = false;
        bool poison = false;
        bool ice = false;
        bool fire = false;
        bool lightning = false;

        // Same band widths as switchElement. With all weights at 0, a rune comes back only for a
        // roll of 0 to 19, so 80% of uncommon rune draws become Attack +2.
        int dw = 4 + (GlobalData.Instance.DarkWeight * 13);
        int pw = 4 + (GlobalData.Instance.PoisonWeight * 13);
        int iw = 4 + (GlobalData.Instance.IceWeight * 13);
        int fw = 4 + (GlobalData.Instance.FireWeight * 13);
        int lw = 4 + (GlobalData.Instance.LightningWeight * 13);

        if (0 <= roll && roll < dw)
        {
            dark = true;
        }
        if (dw <= roll && roll < pw + dw)
        {
            poison = true;
        }
        if (pw + dw <= roll && roll < pw + dw + iw)
        {
            ice = true;
        }
        if (pw + dw + iw <= roll && roll < pw + dw + iw + fw)
        {
            fire = true;
        }
        if (pw + dw + iw + fw <= roll && roll < pw + dw + iw + fw + lw)
        {
            lightning = true;
        }

        // Note the pairing: ice maps to Vulnerable and poison to CorrosiveBite, which does not
        // follow the order of the enum members.
        if (dark)
        {
            type = (int)UncommonEffectsIndex.SoulPower;
        }
        if (poison)
        {
            type = (int)UncommonEffectsIndex.CorrosiveBite;
        }
        if (ice)
        {
            type = (int)UncommonEffectsIndex.Vulnerable;
        }
        if (fire)
        {
            type = (int)UncommonEffectsIndex.Gasoline;
        }
        if (lightning)
        {
            type = (int)UncommonEffectsIndex.Reaction;
        }
        return type;
    }

    /// <summary>
    /// Picks a single-element rare rune: the weighted element chooses a group of three, and a
    /// second roll chooses within it. It never returns the dual-element runes, and a roll outside
    /// every band returns Attack (3).
    /// </summary>
    public int RareElementPool()
    {
        int roll = Random.Range(0, 100);
        // A roll outside the element bands turns a rare rune into Attack +4.
        int type = (int)RareEffectsIndex.Attack;
        bool dark = false;
        bool poison = false;
        bool ice = false;
        bool fire = false;
        bool lightning = false;

        // Same band widths and order as switchElement. With all weights at 0, only rolls of 0 to
        // 19 produce a rune, and the other 80% give Attack +4.
        int dw = 4 + (GlobalData.Instance.DarkWeight * 13);
        int pw = 4 + (GlobalData.Instance.PoisonWeight * 13);
        int iw = 4 + (GlobalData.Instance.IceWeight * 13);
        int fw = 4 + (GlobalData.Instance.FireWeight * 13);
        int lw = 4 + (GlobalData.Instance.LightningWeight * 13);


        if (0 <= roll && roll < dw)
        {
            dark = true;
        }
        if (dw <= roll && roll < pw + dw)
        {
            poison = true;
        }
        if (pw + dw <= roll && roll < pw + dw + iw)
        {
            ice = true;
        }
        if (pw + dw + iw <= roll && roll < pw + dw + iw + fw)
        {
            fire = true;
        }
        if (pw + dw + iw + fw <= roll && roll < pw + dw + iw + fw + lw)
        {
            lightning = true;
        }
        // A uniform 0, 1 or 2 (the maximum is excluded). It is drawn even when no element matched,
        // in which case it is ignored.
        int indexInside = Random.Range(0, 3);

        // Dark uses a plain else, so 2 gives SoulInfusion. For example, a dark roll with
        // indexInside 1 returns ShadowScar (21).
        if (dark)
        {

            if (indexInside == 0)
            {
                type = (int)RareEffectsIndex.BloodPower;
            }
            else if (indexInside == 1)
            {
                type = (int)RareEffectsIndex.ShadowScar;
            }
            else
            {
                type = (int)RareEffectsIndex.SoulInfusion;
            }
        }
        if (poison)
        {
            if (indexInside == 0)
            {
                type = (int)RareEffectsIndex.Reduce;
            }
            else if (indexInside == 1)
            {
                type = (int)RareEffectsIndex.Recycle;
            }
            else if (indexInside == 2)
            {
                type = (int)RareEffectsIndex.Reuse;
            }
        }
        if (ice)
        {
            if (indexInside == 0)
            {
                type = (int)RareEffectsIndex.BrittleBones;
            }
            else if (indexInside == 1)
            {
                type = (int)RareEffectsIndex.FrozenTotheBone;
            }
            else if (indexInside == 2)
            {
                type = (int)RareEffectsIndex.ChillOfTheGrave;
            }
        }
        // Fire follows a different order from the enum: 1 gives Cauterize (31) and 2 gives
        // WillowWisp (30).
        if (fire)
        {
            if (indexInside == 0)
            {
                type = (int)RareEffectsIndex.Combustion;
            }
            else if (indexInside == 1)
            {
                type = (int)RareEffectsIndex.Cauterize;
            }
            else if (indexInside == 2)
            {
                type = (int)RareEffectsIndex.WillowWisp;
            }
        }
        if (lightning)
        {
            if (indexInside == 0)
            {
                type = (int)RareEffectsIndex.Conductivity;
            }
            else if (indexInside == 1)
            {
                type = (int)RareEffectsIndex.Overpower;
            }
            else if (indexInside == 2)
            {
                type = (int)RareEffectsIndex.Charge;
            }
        }
        // Returns the chosen rune's RareEffectsIndex value, or Attack (3) when no element band
        // matched.
        return type;
    }

}
