/*
 * Provides display text for pet skills. getSkillName maps a minion index and a skill slot to a
 * name, and getDescription maps a slot to a description for the minion currently in
 * GameManager.Instance.minionIndex. Both are fixed lookup tables for minions 0 to 9 with slots 0
 * to 5, built from if chains, and the component keeps no state. Any index outside those ranges
 * leaves the method's initial placeholder in place and returns it. Because the two methods get the
 * minion index from different places, a caller must keep GameManager.Instance.minionIndex in step
 * with the index it passes to getSkillName for the name and description to match.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SummonInfo : MonoBehaviour
{


/// <summary>
/// The outer test picks the minion and the inner test the slot; once one branch assigns skillName,
/// no later branch is tested.
/// </summary>
public string getSkillName(int minionIndex, int skillIndex)
    {
        // Returned unchanged when minionIndex is not 0 to 9 or skillIndex is not 0 to 5, including
        // negative values.
        string skillName = "herro";

        if (minionIndex == 0)
        {

            // The slot 5 description presents Sinister Strike as an extension of slot 0, Deathly
            // Strike, so renaming slot 0 means editing that description too.
            if (skillIndex == 0)
            {
                skillName = "Deathly Strike";
            }
            else if (skillIndex == 1)
            {
                skillName = "Teleport";
            }
            else if (skillIndex == 2)
            {
                skillName = "Collector";
            }
            else if (skillIndex == 3)
            {
                skillName = "Haunt";
            }
            else if (skillIndex == 4)
            {
                skillName = "Siphon";
            }
            else if (skillIndex == 5)
            {
                skillName = "Sinister Strike";
            }
        }
        else if (1 == minionIndex)
        {

            // The names for minion 1 fit the Nibbles pet: slot 0 is its vampirism buff, slot 1 its
            // player shield, and slot 5 the below-50% heal of 30% coded in Nibbles.Attack under
            // NibblesPassive4Unlocked.
            if (skillIndex == 0)
            {
                skillName = "Vampirism";
            }
            else if (skillIndex == 1)
            {
                skillName = "Blood Link";
            }
            else if (skillIndex == 2)
            {
                skillName = "Feeding";
            }
            else if (skillIndex == 3)
            {
                skillName = "Conversion";
            }
            else if (skillIndex == 4)
            {
                skillName = "Blood Tithe";
            }
            else if (skillIndex == 5)
            {
                skillName = "Blood Surge";
            }
        }
        else if (2 == minionIndex)
        {
            // The description for slot 5 of minion 2 refers to a rune by its quoted name, not to a
            // slot in this table.
            if (skillIndex == 0)
            {
                skillName = "Slime Trail";
            }
            else if (skillIndex == 1)
            {
                skillName = "Slime Explosion";
            }
            else if (skillIndex == 2)
            {
                skillName = "Poison Fumes";
            }
            else if (skillIndex == 3)
            {
                skillName = "Poison Puss";
            }
            else if (skillIndex == 4)
            {
                skillName = "Dissolve";
            }
            else if (skillIndex == 5)
            {
                skillName = "Caustic Pools";
            }
        }

        else if (3 == minionIndex)
        {
            // The slot 3 description quotes 'Tentacle Grab' from slot 0, so the two strings must
            // change together.
            if (skillIndex == 0)
            {
                skillName = "Tentacle Grab";
            }
            else if (skillIndex == 1)
            {
                skillName = "Tentacle lash";
            }
            else if (skillIndex == 2)
            {
                skillName = "Retaliation";
            }
            else if (skillIndex == 3)
            {
                skillName = "Smack";
            }
            else if (skillIndex == 4)
            {
                skillName = "Muck shield";
            }
            else if (skillIndex == 5)
            {
                skillName = "Poison Blob";
            }
        }

        else if (4 == minionIndex)
        {
            // The slot 3 description is written in terms of slot 0, Frost Nova.
            if (skillIndex == 0)
            {
                skillName = "Frost Nova";
            }
            else if (skillIndex == 1)
            {
                skillName = "Frost Blast";
            }
            else if (skillIndex == 2)
            {
                skillName = "Frost Armor";
            }
            else if (skillIndex == 3)
            {
                skillName = "Frozen Chain";
            }
            else if (skillIndex == 4)
            {
                skillName = "Frozen Heart";
            }
            else if (skillIndex == 5)
            {
                skillName = "Warm Soul";
            }
        }

        else if (5 == minionIndex)
        {
            // Slot 1 here returns 'Charge', the same string as slot 0 of minion 9, so a returned
            // name alone does not identify its minion.
            if (skillIndex == 0)
            {
                skillName = "Tree Slam";
            }
            else if (skillIndex == 1)
            {
                skillName = "Charge";
            }
            else if (skillIndex == 2)
            {
                skillName = "Heavy Hit";
            }
            else if (skillIndex == 3)
            {
                skillName = "Larger Log";
            }
            else if (skillIndex == 4)
            {
                skillName = "Smashing Rhythm";
            }
            else if (skillIndex == 5)
            {
                skillName = "Might";
            }
        }

        else if (6 == minionIndex)
        {
            // The descriptions for slots 3 and 5 quote the names of slots 1 and 0.
            if (skillIndex == 0)
            {
                skillName = "Heavy Slam";
            }
            else if (skillIndex == 1)
            {
                skillName = "Flame Aura";
            }
            else if (skillIndex == 2)
            {
                skillName = "Burning Heart";
            }
            else if (skillIndex == 3)
            {
                skillName = "Intense Heat";
            }
            else if (skillIndex == 4)
            {
                skillName = "Molten Strike";
            }
            else if (skillIndex == 5)
            {
                skillName = "Burning Pitch";
            }
        }

        else if (7 == minionIndex)
        {
            // Slots 2 and 3 are described as follow-ups to slot 0, Deep Breath.
            if (skillIndex == 0)
            {
                skillName = "Deep Breath";
            }
            else if (skillIndex == 1)
            {
                skillName = "Fire Breath";
            }
            else if (skillIndex == 2)
            {
                skillName = "Burninator";
            }
            else if (skillIndex == 3)
            {
                skillName = "Burns through Cottages";
            }
            else if (skillIndex == 4)
            {
                skillName = "Wings of Ruin";
            }
            else if (skillIndex == 5)
            {
                skillName = "Enhanced Attack";
            }
        }

        else if (8 == minionIndex)
        {
            // The texts for slots 0 to 2 describe what Leopald.Skill1 with its charge landing,
            // Leopald.Skill2 and the Passive1 branch of Leopald.Attack do: stun plus shock on a
            // leap, shocking nearby enemies, and splash damage to shocked neighbours.
            if (skillIndex == 0)
            {
                skillName = "Thunder Crash";
            }
            else if (skillIndex == 1)
            {
                skillName = "Thunderous Roar";
            }
            else if (skillIndex == 2)
            {
                skillName = "Shocking Claw";
            }
            else if (skillIndex == 3)
            {
                skillName = "Overwhelming Force";
            }
            else if (skillIndex == 4)
            {
                skillName = "Shocking Conduit";
            }
            else if (skillIndex == 5)
            {
                skillName = "Echoing Roar";
            }
        }
        else if (9 == minionIndex)
        {
            if (skillIndex == 0)
            {
                skillName = "Charge";
            }
            else if (skillIndex == 1)
            {
                // The string ends with a space, which is returned as written and appears in any
                // comparison or layout that uses it.
                skillName = "Electrotempo ";
            }
            else if (skillIndex == 2)
            {
                skillName = "Sound waves";
            }
            else if (skillIndex == 3)
            {
                skillName = "Groove";
            }
            else if (skillIndex == 4)
            {
                skillName = "Amp it Up";
            }
            else if (skillIndex == 5)
            {
                skillName = "Minion Headphones";
            }
        }

        // Returns whichever assignment matched, or the placeholder.
        return skillName;

    }


    /// <summary>
    /// Unlike getSkillName, this takes no minion index; the minion is read from
    /// GameManager.Instance.minionIndex at call time, so that must be set before calling. The
    /// separate if statements are not chained, but each index equals at most one constant, so at
    /// most one assignment runs.
    /// </summary>
    public string getDescription(int skillIndex)
    {
        // Returned for a minionIndex outside 0 to 9 or a skillIndex outside 0 to 5.
        string description = " za waudo";



        // Slot 5 text names Deathly Strike from slot 0, matching the name table.
        if (GameManager.Instance.minionIndex == 0)
        {
            if (skillIndex == 0)
            {
                description = "Deals Heavy Damage to a single target";
            }
            if (skillIndex == 1)
            {
                description = "Teleports to the Highest health enemy";
            }
            if (skillIndex == 2)
            {
                description = "Every enemy defeated by the summon increase movement speed and damage";
            }
            if (skillIndex == 3)
            {
                description = "When in range of an enemy, slow them down and applies a slight DoT";
            }
            if (skillIndex == 4)
            {
                description = "Restore mana to the player on kill";
            }
            if (skillIndex == 5)
            {
                description = "Deathly Strike can now have its damage overflow to another nearby enemy";
            }
        }

        // The slot 5 text states the same 50% threshold and 30% heal that Nibbles.Attack applies,
        // so a change to either number needs the same change here.
        if (1 == GameManager.Instance.minionIndex)
        {
            if (skillIndex == 0)
            {
                description = "Applies buff to the player when the player deals basic damage to target, heal based of damage dealt";
            }
            if (skillIndex == 1)
            {
                description = "Provide a health shield to the player";
            }
            if (skillIndex == 2)
            {
                description = "killing an enemy restores health to the player";
            }
            if (skillIndex == 3)
            {
                description = "Mana cost for player reduced by 40%, but 20% of previous mana cost is now takes health instead";
            }
            if (skillIndex == 4)
            {
                description = "Increase Player's max health by 15%";
            }
            if (skillIndex == 5)
            {
                description = "When the player's health drops below 50%, heal for 30%.";
            }
        }

        // Slot 5 for minion 2 and slot 5 for minion 3 carry the same quoted rune reference.
        if (2 == GameManager.Instance.minionIndex)
        {
            if (skillIndex == 0)
            {
                description = "As Gooey moves, he leaves behind pools of poison that apply poison and deals low damage";
            }
            if (skillIndex == 1)
            {
                description = "Shoots 5 poison blobs around Gooey and when landing, deals damage to neraby enemies, and leaves behind poison pools";
            }
            if (skillIndex == 2)
            {
                description = "Gooey gets stronger with each poison pool on the ground";
            }
            if (skillIndex == 3)
            {
                description = "Poison pools deal extra damage and slow now";
            }
            if (skillIndex == 4)
            {
                description = "When a target dies from any of Gooey’s moves, create a poison pool on the target";
            }
            if (skillIndex == 5)
            {
                description = "Gooey acts as an entity for 'poison mass' rune from 'poison nova'";
            }
        }

        // The slot 3 text names 'Tentacle Grab', slot 0 in getSkillName's entries for minion 3.
        if (3 == GameManager.Instance.minionIndex)
        {
            if (skillIndex == 0)
            {
                description = "Grabs and pulls all enemies around, and stuns them";
            }
            if (skillIndex == 1)
            {
                description = "Strikes the nearest enemies nearby enemies for moderate damage";
            }
            if (skillIndex == 2)
            {
                description = "When the player is dealt damage from an enemy, hit them for light damage regardless of range";
            }
            if (skillIndex == 3)
            {
                description = "Any time an enemy enters his attack range, the get immediately attacked, Including from 'Tentacle Grab'";
            }
            if (skillIndex == 4)
            {
                description = "When killing an enemy with gives the player a temporary health shield";
            }
            if (skillIndex == 5)
            {
                description = "The Thing acts as an entity for 'poison mass' rune from 'poison nova'";
            }
        }

        // Slot 3 depends on Frost Nova from slot 0; slot 2 states a fixed 10% reduction as display
        // text only.
        if (4 == GameManager.Instance.minionIndex)
        {
            if (skillIndex == 0)
            {
                description = "Deal damage in an area around Frosty (and/or player) and freeze enemies";
            }
            if (skillIndex == 1)
            {
                description = "shoots Ice shards around Frosty (and/or player)";
            }
            if (skillIndex == 2)
            {
                description = "Provides a permanent 10% damage reduction to the player";
            }
            if (skillIndex == 3)
            {
                description = "When an enemy dies while frozen by frost nova, the killed target casts another frost nova, but no longer freezes";
            }
            if (skillIndex == 4)
            {
                description = "Frosty casts 'Ice Blast' when the player takes dmaage. 5 second cooldown";
            }
            if (skillIndex == 5)
            {
                description = "Frosty's damage done is now scaled additionally by player max health";
            }
        }

        // The texts for slots 4 and 5 refer to Charge in slot 1 and to the slam in slot 0 by name.
        if (5 == GameManager.Instance.minionIndex)
        {
            if (skillIndex == 0)
            {
                description = "Deal large AoE damage and stun enemies";
            }
            if (skillIndex == 1)
            {
                description = "Target a distant enemy and run at them, knocking them back and slowing enemies hit";
            }
            if (skillIndex == 2)
            {
                description = "Basic attacks now stun the target";
            }
            if (skillIndex == 3)
            {
                description = "Basic attacks now splash to nearby enemies";
            }
            if (skillIndex == 4)
            {
                description = "Gain buff stacks that increase attack speed when attacking with basic attacks. Buffs degrade when moving. Does not include movement from Charge";
            }
            if (skillIndex == 5)
            {
                description = "When player drops below 70% health, cast charge to the player and cast slam. (separate cooldown than the abilities )";
            }
        }

        // The texts for slots 3 and 5 quote 'Flame Aura' and 'Heavy Slam', the names of slots 1
        // and 0.
        if (6 == GameManager.Instance.minionIndex)
        {
            if (skillIndex == 0)
            {
                description = "Smash the ground dealing damage to nearby enemies and stuns";
            }
            if (skillIndex == 1)
            {
                description = "Halogi coats himself in flames dealing damage to nearby enemies and has a chance to catch them on fire";
            }
            if (skillIndex == 2)
            {
                description = "When hitting a burning enemy, reduce cooldown for his active abilities";
            }
            if (skillIndex == 3)
            {
                description = "While hitting an enemy with “flame Aura” active, increase the damage 'Flame Aura' deals";
            }
            if (skillIndex == 4)
            {
                description = "Increase damage to burning enemies";
            }
            if (skillIndex == 5)
            {
                description = "'Heavy Slam' leaves a fire patch on the ground";
            }
        }

        // The texts for slots 2 and 3 mention Deep breath from slot 0; the slot 4 percentages are
        // display text only.
        if (7 == GameManager.Instance.minionIndex)
        {
            if (skillIndex == 0)
            {
                description = "Targets a far away enemy and deals fire damage in a line ";
            }
            if (skillIndex == 1)
            {
                description = "Deals damage in a cone and burns an enemies";
            }
            if (skillIndex == 2)
            {
                description = "After Casting Deep breath issue used, target another enemy";
            }
            if (skillIndex == 3)
            {
                description = "Leave a flame patch at destination after casting deep breath";
            }
            if (skillIndex == 4)
            {
                description = "Increased damage by 5% for each burning enemy, amd increase attack speed by 5% up to 30%";
            }
            if (skillIndex == 5)
            {
                description = "Every 3rd basic attack is now a big fireball";
            }
        }

        // The texts for slots 3 and 5 mention Thunder crash and Thunderous roar, the names of
        // slots 0 and 1.
        if (8 == GameManager.Instance.minionIndex)
        {
            if (skillIndex == 0)
            {
                description = "Leap at an enemy and stun nearby enemies and applies shock";
            }
            if (skillIndex == 1)
            {
                description = "Deals damage to all nearby enemies and shock them";
            }
            if (skillIndex == 2)
            {
                description = "Basic attack deal damage to nearby enemies with shock";
            }
            if (skillIndex == 3)
            {
                description = "Thunder crash and Thuderous roar deal extra damage to enemies with shock";
            }
            if (skillIndex == 4)
            {
                description = "Enemies that hit the player have shock applied, and if already shocked deal extra damage";
            }
            if (skillIndex == 5)
            {
                description = "Thunderous roar now deals damage to all targets afflicted by shock";
            }
        }
        // The numbers in these strings (50% for 5 seconds, 30% and 25% for 4 seconds, 12.5%, 8
        // seconds, 5%) are fixed text and change only when edited here; slot 5 refers back to
        // Charge in slot 0.
        if (9 == GameManager.Instance.minionIndex)
        {
            if (skillIndex == 0)
            {
                // This string also ends with a trailing space, returned as written.
                description = "Gives a buff to player to increase damage by 50% for 5 seconds. ";
            }
            if (skillIndex == 1)
            {
                description = "Buff the player to increase movement speed by 30% and increase cooldown reduction by 25% for 4 seconds";
            }
            if (skillIndex == 2)
            {
                description = "Increase movement speed by 12.5%";
            }
            if (skillIndex == 3)
            {
                description = "The player gets a buff every 8 seconds that completely negates a hit";
            }
            if (skillIndex == 4)
            {
                description = "Permenantely increase critical hit chance by 5%";
            }
            if (skillIndex == 5)
            {
                description = "Charge now applies the buff to all minions as well";
            }
        }


        // Returns the matched text or the placeholder; nothing is cached between calls.
        return description;
    }
    
}
