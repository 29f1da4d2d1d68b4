/*
 * Abstract base that holds a spell's data and the cost and damage rules all spells share.
 * Subclasses fill the fields and override CastSpell, ValidTarget and IsTimeSpell. The base
 * versions cast nothing and return 0, accept any target and report no timed spell. GetManaCost
 * predicts a cost without side effects. ChargeManaCost works out the same number while taking the
 * health payments. Both apply the summon discount, then the BloodPower cut, then the Amplification
 * increase, truncating to int at each step.
 */
using UnityEngine;

public abstract class Spells
{

    public string SpellName;
    public string RuneName1;
    public string RuneName2;
    public string RuneName3;
    public enum DamageType { Dark, Poison, Fire, Ice, Lightning}
    public float SpellCooldown;
    public int ManaCost;
    public int Damage;
    public float DamageMultiplyer;
    public int FinalDamage;

    //for spell upgrade rune
    [SerializeField] public int Damage1;
    [SerializeField] public int Damage2;
    [SerializeField] public int Damage3;
    [SerializeField] public int Damage4;
    [SerializeField] public float duration;
    [SerializeField] public float tickTime;
    public bool Rune1Unlocked;
    public bool Rune2Unlocked;
    public bool Rune3Unlocked;

    //Cast script goes into children
    public virtual int CastSpell(GameObject target, Vector3 MousePosition)
    {
        return 0;
    }

    public virtual int CastSpell(GameObject target, Vector3 MousePosition, bool first)
    {
        return 0;
    }

    public virtual bool IsTimeSpell()
    {
        return false;
    }

    public virtual bool ValidTarget(GameObject target)
    {
        return true;
    }

    public string GetName()
    {
        return SpellName;
    }

    /// <summary>
    /// Example: ManaCost 50 with the summon discount gives 30. BloodPower 2 then gives 30 / 1.3, or
    /// 23. Three Amplification stacks at rune 1 give 23 × 1.3, or 29.
    /// </summary>
    public virtual int GetManaCost()
    {
        int mana = ManaCost;
        // The health-for-mana discount applies only when summon 1 is in one of the two summon
        // slots. This method only predicts the cost. ChargeManaCost takes the health, and like
        // here applies BloodPower whatever the summon.
        if (1 == GlobalData.Instance.Selectedsummon1 || 1 == GlobalData.Instance.Selectedsummon2)
        {
            // Health must be strictly above 20% of the base cost, and the discounted mana is 60%
            // of the base cost, not of any earlier value.
            if (GlobalData.Instance.NibblesPassive2Unlocked && GameManager.Instance.Player.Health > (int)(ManaCost*0.2f))
            {
                mana = (int)(ManaCost*0.6f);
            }
        }
        if(GlobalData.Instance.BloodPowerRune > 0)
        {
            mana = (int)(mana / (1f + (GlobalData.Instance.BloodPowerRune * 0.15f)));
        }
        if (GlobalData.Instance.AmplificationRune > 0)
        {
            int stacks = GameManager.Instance.Player.getBuffStacks("Amplification");
            if(stacks > 0)
            {
                // Amplification raises the cost by 10% per stack per rune level.
                mana = (int)(mana * (1f + (stacks * GlobalData.Instance.AmplificationRune * 0.1f)));
            }
                
        }
        return mana;
    }
    /// <summary>
    /// Meant once per cast, since it lowers the player's health; GetManaCost gives the same mana
    /// without doing so.
    /// </summary>
    public virtual int ChargeManaCost()
    {
        int mana = ManaCost;
        if (1 == GlobalData.Instance.Selectedsummon1 || 1 == GlobalData.Instance.Selectedsummon2)
        {
            if (GlobalData.Instance.NibblesPassive2Unlocked && GameManager.Instance.Player.Health > (int)(ManaCost * 0.2f))
            {
                // The summon discount costs 20% of the base ManaCost in health, e.g. 10 health for
                // ManaCost 50.
                GameManager.Instance.Player.Health = GameManager.Instance.Player.Health - (int)(ManaCost * 0.2f);
                mana = (int)(ManaCost * 0.6f);
            }

        }
        if (GlobalData.Instance.BloodPowerRune > 0)
        {
            float modMana = mana / (1f + GlobalData.Instance.BloodPowerRune * 0.15f);
            int prevMana = mana;
            mana = (int)modMana;
            // The mana saved by BloodPower is paid in health. Example: 30 becomes 23, so 7 health
            // is taken. If health is not above that payment, health is set to 1 instead, so
            // this payment never kills the player.
            if(GameManager.Instance.Player.Health > prevMana - (int)modMana)
            {
                GameManager.Instance.Player.Health -= prevMana - (int)modMana;

            }
            else
            {
                GameManager.Instance.Player.Health = 1;
            }
        }
        if (GlobalData.Instance.AmplificationRune > 0)
        {
            int stacks = GameManager.Instance.Player.getBuffStacks("Amplification");
            if (stacks > 0)
            {
                mana = (int)(mana * (1f + (stacks * GlobalData.Instance.AmplificationRune * 0.1f)));
            }

        }
        return mana;
    }

    public virtual void ShowToolTip()
    {
        // Moves the tooltip 300 pixels left of the cursor only when the cursor is right of x 500;
        // otherwise this base method makes no call.
        if (Input.mousePosition.x > 500)
        {
            GameManager.Instance.MoveToolTip(Input.mousePosition.x - 300, Input.mousePosition.y);
        }
    }

    public virtual void ShowRuneToolTip(int RuneIndex)
    {
        // Same placement rule as ShowToolTip; RuneIndex is not read here.
        if (Input.mousePosition.x > 500)
        {
            GameManager.Instance.MoveToolTip(Input.mousePosition.x - 300, Input.mousePosition.y);
        }
    }
    
    /// <summary>
    /// Starts at 1 and adds 0.1 × MasterOfTheElementsRune for each mastered element, up to five.
    /// For example, rune 2 with Dark and Fire mastered gives 1.4. The local variable shadows the
    /// DamageMultiplyer field, which this method leaves unchanged.
    /// </summary>
    public float GetDamageMultiplyer()
    {
        float DamageMultiplyer = 1;
        if(GlobalData.Instance.MasterOfTheElementsRune > 0)
        {
            if (GameManager.Instance.Player.MasterofDark)
            {
                DamageMultiplyer += (GlobalData.Instance.MasterOfTheElementsRune * 0.1f);
            }
            if (GameManager.Instance.Player.MasterofPoison)
            {
                DamageMultiplyer += (GlobalData.Instance.MasterOfTheElementsRune * 0.1f);
            }
            if (GameManager.Instance.Player.MasterofIce)
            {
                DamageMultiplyer += (GlobalData.Instance.MasterOfTheElementsRune * 0.1f);
            }
            if (GameManager.Instance.Player.MasterofFire)
            {
                DamageMultiplyer += (GlobalData.Instance.MasterOfTheElementsRune * 0.1f);
            }
            if (GameManager.Instance.Player.MasterofLightning)
            {
                DamageMultiplyer += (GlobalData.Instance.MasterOfTheElementsRune * 0.1f);
            }
        }
        return DamageMultiplyer;
    }
}
