/*
 * Runs one spell slot's cooldown and its UI. SelectSpell builds the spell for an ID, copies its
 * cooldown and sets that spell's rune flags in GlobalData. After a cast, SetSpellCooldown clears
 * CanCastSpell, and Update then advances SpellTimer each frame at a rate set by player buffs while
 * it shows the remaining seconds and drains the mask. The cooldown ends when the timer reaches
 * SpellCooldown or ResetSpell has been called. Separately, Update turns any pending ReduceCount
 * for this slot's index into elapsed cooldown time.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class SpellHandler : MonoBehaviour
{



    //spell slider
    [SerializeField] public GameObject TimerText;
    /// <summary>
    /// Image whose fillAmount shows the share of the cooldown left: 1 just after a cast, 0 when
    /// ready.
    /// </summary>
    [SerializeField] public Image Mask;
    /// <summary>
    /// Selects which of ReduceCount1 to ReduceCount4 this handler reads and clears; only 1 to 4
    /// match.
    /// </summary>
    [SerializeField] public int SpellHandlerIndex;
    /// <summary>
    /// Last value written through Value. Start copies it to the mask, so the mask starts at 0
    /// unless Value was set first.
    /// </summary>
    private float fillAmount;


    /// <summary>
    /// Cooldown length in seconds, copied from the spell by SelectSpell; Update divides SpellTimer
    /// by it.
    /// </summary>
    public float SpellCooldown
    { get; set; }

    /// <summary>
    /// True while the spell is ready. Update runs the countdown only while this is false.
    /// </summary>
    public bool CanCastSpell;
    /// <summary>
    /// Cooldown time already passed, counting up from 0 to SpellCooldown. SetSpellCooldown does not
    /// zero it, so time added while the spell is ready carries into the next cooldown.
    /// </summary>
    public float SpellTimer
    { get; set; }

    /// <summary>
    /// Set by ResetSpell and read only during a cooldown. If it is set while the spell is ready, it
    /// stays set and ends the next cooldown on that cooldown's first frame.
    /// </summary>
    public bool reset = false;
    /// <summary>
    /// Write-only: stores the fill and touches the mask only when the value differs.
    /// </summary>
    public float Value
    {
        set
        {
            fillAmount = value;

            if (Mask.fillAmount != fillAmount)
            {
                Mask.fillAmount = fillAmount;
            }
        }
    }

    void Start()
    {
        // The slot starts ready.
        CanCastSpell = true;
        Mask.fillAmount = fillAmount;
    }
    void Update()
    {

        // A ReduceCount is a number of 5% cuts to the cooldown. It is added as elapsed time and
        // then zeroed so it is spent once. For example, SpellCooldown 10 with ReduceCount1 3 adds
        // 10 × 0.15 = 1.5 seconds. This runs whether or not the slot is cooling down.
        if(GlobalData.Instance.ReduceCount1 > 0 && SpellHandlerIndex == 1)
        {
            SpellTimer = SpellTimer + (float)(SpellCooldown * (GlobalData.Instance.ReduceCount1 * 0.05));
            GlobalData.Instance.ReduceCount1 = 0;
        }
        // Each block reads and clears only the count whose number equals SpellHandlerIndex,
        // leaving the others for their own slots.
        if (GlobalData.Instance.ReduceCount2 > 0 && SpellHandlerIndex == 2)
        {
            SpellTimer = SpellTimer + (float)(SpellCooldown * (GlobalData.Instance.ReduceCount2 * 0.05));
            GlobalData.Instance.ReduceCount2 = 0;
        }
        if (GlobalData.Instance.ReduceCount3 > 0 && SpellHandlerIndex == 3)
        {
            SpellTimer = SpellTimer + (float)(SpellCooldown * (GlobalData.Instance.ReduceCount3 * 0.05));
            GlobalData.Instance.ReduceCount3 = 0;
        }
        if (GlobalData.Instance.ReduceCount4 > 0 && SpellHandlerIndex == 4)
        {
            SpellTimer = SpellTimer + (float)(SpellCooldown * (GlobalData.Instance.ReduceCount4 * 0.05));
            GlobalData.Instance.ReduceCount4 = 0;
        }

        if (!CanCastSpell)
        {

            // Text and mask use the timer before this frame's advance. For example, SpellCooldown
            // 8 and SpellTimer 2 show "6" and a fill of 0.75.
            TimerText.GetComponentInChildren<TextMeshProUGUI>().text = Mathf.RoundToInt(SpellCooldown - SpellTimer).ToString();
            Value = 1.0f - (SpellTimer / SpellCooldown);


            //timer + time 
            if (GameManager.Instance.Player.cooldownSpeedUp) { 
                // Timer rate: cooldownSpeedUp and electrotempo together give 2.25, cooldownSpeedUp
                // alone gives 2, electrotempo alone gives 1.25 and neither gives 1. At 2.25 a
                // 9-second cooldown ends after 4 seconds of real time.
                if (GameManager.Instance.Player.electrotempo) {
                    SpellTimer = SpellTimer + (Time.deltaTime * 2.25f);
                }
                else
                {
                    SpellTimer = SpellTimer + (Time.deltaTime * 2f);
                }
            }
            else if (GameManager.Instance.Player.electrotempo)
            {
                SpellTimer = SpellTimer + (Time.deltaTime * 1.25f);
            }
            else
            {//+ normal
                // No buff: the timer follows real frame time.
                SpellTimer = SpellTimer + (Time.deltaTime);
            }

            // Finishing zeroes the timer, so any overshoot past SpellCooldown is lost, and it
            // hides the countdown text and empties the mask.
            if (SpellTimer >= SpellCooldown || reset)
            {
                CanCastSpell = true;
                SpellTimer = 0f;
                Value = 0f;
                reset = false;
                TimerText.SetActive(false);
            }

        }
    }

    /// <summary>
    /// Callers check this before casting. It only reads the flag and starts nothing.
    /// </summary>
    public bool CanUseSpell()
    {
        return CanCastSpell;
    }

    /// <summary>
    /// Does not end the cooldown at once; the next Update during a cooldown does.
    /// </summary>
    public void ResetSpell()
    {
        reset = true;
    }
    /// <summary>
    /// Starts a cooldown by stopping casts and showing the countdown text. SpellTimer and the mask
    /// are set by the following Update frames.
    /// </summary>
    public void SetSpellCooldown()
    {
        CanCastSpell = false;
        TimerText.SetActive(true);
    }

    /// <summary>
    /// Maps spellID 0 to 14 to a new spell object and copies its SpellCooldown into this slot. For
    /// RuneID 1 to 3 it turns on that spell's matching rune flag in GlobalData and turns off its
    /// other two, so at most one rune per spell is on. Any other RuneID leaves the flags unchanged.
    /// An unknown spellID returns null and leaves SpellCooldown unchanged. The flags are global, so
    /// they hold for that spell whichever slot picked it.
    /// </summary>
    public Spells SelectSpell(int spellID, int RuneID)
    {
        Spells spell;

        switch (spellID)
        {
            // Each case has the same shape: build the spell, copy its cooldown, then set one rune
            // flag.
            case 0:
                spell = new DarkCommandSpell();
                SpellCooldown = spell.SpellCooldown;
                // The three checks are separate ifs, but RuneID can equal only one of 1, 2 and 3,
                // so at most one block runs.
                if(RuneID == 1)
                {
                    GlobalData.Instance.DarkCommandRune1 = true;
                    GlobalData.Instance.DarkCommandRune2 = false;
                    GlobalData.Instance.DarkCommandRune3 = false;
                }
                if (RuneID == 2)
                {
                    GlobalData.Instance.DarkCommandRune1 = false;
                    GlobalData.Instance.DarkCommandRune2 = true;
                    GlobalData.Instance.DarkCommandRune3 = false;
                }
                if (RuneID == 3)
                {
                    GlobalData.Instance.DarkCommandRune1 = false;
                    GlobalData.Instance.DarkCommandRune2 = false;
                    GlobalData.Instance.DarkCommandRune3 = true;
                }
                break;
            case 1:
                spell = new DrainLifeSpell();
                // The cooldown is read from the freshly built object, so it is whatever that spell
                // class sets on creation.
                SpellCooldown = spell.SpellCooldown;
                if (RuneID == 1)
                {
                    GlobalData.Instance.DrainLifeRune1 = true;
                    GlobalData.Instance.DrainLifeRune2 = false;
                    GlobalData.Instance.DrainLifeRune3 = false;
                }
                if (RuneID == 2)
                {
                    GlobalData.Instance.DrainLifeRune1 = false;
                    GlobalData.Instance.DrainLifeRune2 = true;
                    GlobalData.Instance.DrainLifeRune3 = false;
                }
                if (RuneID == 3)
                {
                    GlobalData.Instance.DrainLifeRune1 = false;
                    GlobalData.Instance.DrainLifeRune2 = false;
                    GlobalData.Instance.DrainLifeRune3 = true;
                }
                break;
            case 2:
                spell = new ShadowBoltSpell();
                SpellCooldown = spell.SpellCooldown;
                if (RuneID == 1)
                {
                    GlobalData.Instance.ShadowBoltRune1 = true;
                    GlobalData.Instance.ShadowBoltRune2 = false;
                    GlobalData.Instance.ShadowBoltRune3 = false;
                }
                if (RuneID == 2)
                {
                    GlobalData.Instance.ShadowBoltRune1 = false;
                    GlobalData.Instance.ShadowBoltRune2 = true;
                    GlobalData.Instance.ShadowBoltRune3 = false;
                }
                if (RuneID == 3)
                {
                    GlobalData.Instance.ShadowBoltRune1 = false;
                    GlobalData.Instance.ShadowBoltRune2 = false;
                    GlobalData.Instance.ShadowBoltRune3 = true;
                }
                break;
            case 3:
                spell = new PoisonNovaSpell();
                SpellCooldown = spell.SpellCooldown;
                if (RuneID == 1)
                {
                    GlobalData.Instance.PoisonNovaRune1 = true;
                    GlobalData.Instance.PoisonNovaRune2 = false;
                    GlobalData.Instance.PoisonNovaRune3 = false;
                }
                if (RuneID == 2)
                {
                    GlobalData.Instance.PoisonNovaRune1 = false;
                    GlobalData.Instance.PoisonNovaRune2 = true;
                    GlobalData.Instance.PoisonNovaRune3 = false;
                }
                if (RuneID == 3)
                {
                    GlobalData.Instance.PoisonNovaRune1 = false;
                    GlobalData.Instance.PoisonNovaRune2 = false;
                    GlobalData.Instance.PoisonNovaRune3 = true;
                }
                break;
            case 4:
                spell = new PoisonMistSpell();
                SpellCooldown = spell.SpellCooldown;
                if (RuneID == 1)
                {
                    GlobalData.Instance.PoisonMistRune1 = true;
                    GlobalData.Instance.PoisonMistRune2 = false;
                    GlobalData.Instance.PoisonMistRune3 = false;
                }
                if (RuneID == 2)
                {
                    GlobalData.Instance.PoisonMistRune1 = false;
                    GlobalData.Instance.PoisonMistRune2 = true;
                    GlobalData.Instance.PoisonMistRune3 = false;
                }
                if (RuneID == 3)
                {
                    GlobalData.Instance.PoisonMistRune1 = false;
                    GlobalData.Instance.PoisonMistRune2 = false;
                    GlobalData.Instance.PoisonMistRune3 = true;
                }
                break;
            case 5:
                spell = new PoisonOoozeSpell();
                SpellCooldown = spell.SpellCooldown;
                if (RuneID == 1)
                {
                    GlobalData.Instance.PoisonOozeRune1 = true;
                    GlobalData.Instance.PoisonOozeRune2 = false;
                    GlobalData.Instance.PoisonOozeRune3 = false;
                }
                if (RuneID == 2)
                {
                    GlobalData.Instance.PoisonOozeRune1 = false;
                    GlobalData.Instance.PoisonOozeRune2 = true;
                    GlobalData.Instance.PoisonOozeRune3 = false;
                }
                if (RuneID == 3)
                {
                    GlobalData.Instance.PoisonOozeRune1 = false;
                    GlobalData.Instance.PoisonOozeRune2 = false;
                    GlobalData.Instance.PoisonOozeRune3 = true;
                }
                break;
            case 6:
                spell = new IceShardSpell();
                SpellCooldown = spell.SpellCooldown;
                if (RuneID == 1)
                {
                    GlobalData.Instance.IceShardRune1 = true;
                    GlobalData.Instance.IceShardRune2 = false;
                    GlobalData.Instance.IceShardRune3 = false;
                }
                if (RuneID == 2)
                {
                    GlobalData.Instance.IceShardRune1 = false;
                    GlobalData.Instance.IceShardRune2 = true;
                    GlobalData.Instance.IceShardRune3 = false;
                }
                if (RuneID == 3)
                {
                    GlobalData.Instance.IceShardRune1 = false;
                    GlobalData.Instance.IceShardRune2 = false;
                    GlobalData.Instance.IceShardRune3 = true;
                }
                break;
            case 7:
                spell = new IcePrisonSpell();
                SpellCooldown = spell.SpellCooldown;
                if (RuneID == 1)
                {
                    GlobalData.Instance.IcePrisonRune1 = true;
                    GlobalData.Instance.IcePrisonRune2 = false;
                    GlobalData.Instance.IcePrisonRune3 = false;
                }
                if (RuneID == 2)
                {
                    GlobalData.Instance.IcePrisonRune1 = false;
                    GlobalData.Instance.IcePrisonRune2 = true;
                    GlobalData.Instance.IcePrisonRune3 = false;
                }
                if (RuneID == 3)
                {
                    GlobalData.Instance.IcePrisonRune1 = false;
                    GlobalData.Instance.IcePrisonRune2 = false;
                    GlobalData.Instance.IcePrisonRune3 = true;
                }
                break;
            case 8:
                spell = new FrostArmorSpell();
                SpellCooldown = spell.SpellCooldown;
                if (RuneID == 1)
                {
                    GlobalData.Instance.FrostArmorRune1 = true;
                    GlobalData.Instance.FrostArmorRune2 = false;
                    GlobalData.Instance.FrostArmorRune3 = false;
                }
                if (RuneID == 2)
                {
                    GlobalData.Instance.FrostArmorRune1 = false;
                    GlobalData.Instance.FrostArmorRune2 = true;
                    GlobalData.Instance.FrostArmorRune3 = false;
                }
                if (RuneID == 3)
                {
                    GlobalData.Instance.FrostArmorRune1 = false;
                    GlobalData.Instance.FrostArmorRune2 = false;
                    GlobalData.Instance.FrostArmorRune3 = true;
                }
                break;
            case 9:
                spell = new FlameSlashSpell();
                SpellCooldown = spell.SpellCooldown;
                if (RuneID == 1)
                {
                    GlobalData.Instance.FlameSlashRune1 = true;
                    GlobalData.Instance.FlameSlashRune2 = false;
                    GlobalData.Instance.FlameSlashRune3 = false;
                }
                if (RuneID == 2)
                {
                    GlobalData.Instance.FlameSlashRune1 = false;
                    GlobalData.Instance.FlameSlashRune2 = true;
                    GlobalData.Instance.FlameSlashRune3 = false;
                }
                if (RuneID == 3)
                {
                    GlobalData.Instance.FlameSlashRune1 = false;
                    GlobalData.Instance.FlameSlashRune2 = false;
                    GlobalData.Instance.FlameSlashRune3 = true;
                }
                break;
            case 10:
                // Case 10 writes the Fireball flags for FireBallSpell.
                spell = new FireBallSpell();
                SpellCooldown = spell.SpellCooldown;
                if (RuneID == 1)
                {
                    GlobalData.Instance.FireballRune1 = true;
                    GlobalData.Instance.FireballRune2 = false;
                    GlobalData.Instance.FireballRune3 = false;
                }
                if (RuneID == 2)
                {
                    GlobalData.Instance.FireballRune1 = false;
                    GlobalData.Instance.FireballRune2 = true;
                    GlobalData.Instance.FireballRune3 = false;
                }
                if (RuneID == 3)
                {
                    GlobalData.Instance.FireballRune1 = false;
                    GlobalData.Instance.FireballRune2 = false;
                    GlobalData.Instance.FireballRune3 = true;
                }
                break;
            case 11:
                spell = new FireWheelSpell();
                SpellCooldown = spell.SpellCooldown;
                if (RuneID == 1)
                {
                    GlobalData.Instance.FireWheelRune1 = true;
                    GlobalData.Instance.FireWheelRune2 = false;
                    GlobalData.Instance.FireWheelRune3 = false;
                }
                if (RuneID == 2)
                {
                    GlobalData.Instance.FireWheelRune1 = false;
                    GlobalData.Instance.FireWheelRune2 = true;
                    GlobalData.Instance.FireWheelRune3 = false;
                }
                if (RuneID == 3)
                {
                    GlobalData.Instance.FireWheelRune1 = false;
                    GlobalData.Instance.FireWheelRune2 = false;
                    GlobalData.Instance.FireWheelRune3 = true;
                }
                break;
            case 12:
                spell = new LightningBoltSpell();
                SpellCooldown = spell.SpellCooldown;
                if (RuneID == 1)
                {
                    GlobalData.Instance.LightningBoltRune1 = true;
                    GlobalData.Instance.LightningBoltRune2 = false;
                    GlobalData.Instance.LightningBoltRune3 = false;
                }
                if (RuneID == 2)
                {
                    GlobalData.Instance.LightningBoltRune1 = false;
                    GlobalData.Instance.LightningBoltRune2 = true;
                    GlobalData.Instance.LightningBoltRune3 = false;
                }
                if (RuneID == 3)
                {
                    GlobalData.Instance.LightningBoltRune1 = false;
                    GlobalData.Instance.LightningBoltRune2 = false;
                    GlobalData.Instance.LightningBoltRune3 = true;
                }
                break;
            case 13:
                // Case 13 builds OverLoadSpell but writes the OverChargeRune flags.
                spell = new OverLoadSpell();
                SpellCooldown = spell.SpellCooldown;
                if (RuneID == 1)
                {
                    GlobalData.Instance.OverChargeRune1 = true;
                    GlobalData.Instance.OverChargeRune2 = false;
                    GlobalData.Instance.OverChargeRune3 = false;
                }
                if (RuneID == 2)
                {
                    GlobalData.Instance.OverChargeRune1 = false;
                    GlobalData.Instance.OverChargeRune2 = true;
                    GlobalData.Instance.OverChargeRune3 = false;
                }
                if (RuneID == 3)
                {
                    GlobalData.Instance.OverChargeRune1 = false;
                    GlobalData.Instance.OverChargeRune2 = false;
                    GlobalData.Instance.OverChargeRune3 = true;
                }
                break;
            case 14:
                spell = new LightningRodSpell();
                SpellCooldown = spell.SpellCooldown;
                if (RuneID == 1)
                {
                    GlobalData.Instance.LightningRodRune1 = true;
                    GlobalData.Instance.LightningRodRune2 = false;
                    GlobalData.Instance.LightningRodRune3 = false;
                }
                if (RuneID == 2)
                {
                    GlobalData.Instance.LightningRodRune1 = false;
                    GlobalData.Instance.LightningRodRune2 = true;
                    GlobalData.Instance.LightningRodRune3 = false;
                }
                if (RuneID == 3)
                {
                    GlobalData.Instance.LightningRodRune1 = false;
                    GlobalData.Instance.LightningRodRune2 = false;
                    GlobalData.Instance.LightningRodRune3 = true;
                }
                break;
            default:
                // An unmatched ID touches no GlobalData flag and no cooldown.
                spell = null;
                break;
        }
        // Callers get null for an unknown spellID.
        return spell;
    }
}
