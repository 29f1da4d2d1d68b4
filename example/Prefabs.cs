using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The prefabs of a round's ObjectPool, under the names the scripts ask for: enemies, their
/// projectiles, pickups, the player's shot, the spells' projectiles and the summons. Serialized
/// numbers get plain working values.
/// </summary>
static class Prefabs
{
    /// <summary>
    /// The floating-text prefab is built first because every enemy keeps a reference to it. It is
    /// not itself added to the returned list.
    /// </summary>
    public static GameObject[] All()
    {
        GameObject floatingText = FloatingText();
        var all = new List<GameObject>
        {
            Enemy<Spider>("Spider", floatingText, 2, 5, 20, 1),
            Enemy<SpiderShooter>("SpiderShooter", floatingText, 1.5f, 4, 15, 6),
            Enemy<BigSpider>("BigSpider", floatingText, 1.2f, 10, 60, 1.5f),
            Enemy<Skitterer>("Skitterer", floatingText, 3.5f, 2, 8, 1),
            Enemy<Cacoon>("Cacoon", floatingText, 0, 0, 5, 1),
            Enemy<SpiderWeb>("SpiderWeb", floatingText, 0, 3, 1, 1),
            Enemy<QueenSpider>("QueenSpider", floatingText, 1, 15, 500, 2),
            Shot<SpiderBall>("SpiderBall"),
            Shot<Needle>("Needle0"),
            Pickup("Monies", 3), Pickup("HealthPotion", 2), Pickup("ManaPotion", 1), Pickup("LootBox", 4),
            Shot<Fireball>("Projectile"),
        };
        all.AddRange(Summons());
        all.AddRange(Spells());
        return all.ToArray();
    }

    /// <summary>What the fifteen spells cast, by element.</summary>
    static IEnumerable<GameObject> Spells()
    {
        yield return Area<DrainLifeAura>("DrainLifeAura", 2.5f, 6);
        yield return Shot<ShadowBolt>("ShadowBolt");
        yield return Area<ShadowExplosion>("ShadowExplosion", 0.1f);
        yield return Area<Chain>("Chain", 0.1f);

        yield return Shot<PoisonNova>("PoisonNova");
        yield return Area<PoisonWall>("MuckWall", 1, 3);
        yield return Rod<PoisonMass>("PoisonMass");
        yield return Area<PoisonPool>("PoisonPool", 1.5f, 4);
        yield return Area<PoisonMist>("PoisonMist", 2, 4);
        yield return Area<PoisonTornado>("PoisonTornado", 1.5f, 4);
        yield return Shot<PoisonOoze>("PoisonOoze");
        yield return Area<GiantOoze>("GiantOoze", 1.5f, 4);
        yield return Shot<Oozlings>("SmallOoze");
        yield return Rod<OozeSpitter>("OozeSpitter");
        yield return Shot<PoisonBall>("PoisonBall");
        // PoisonBall is registered under two names, so each name gets its own prefab.
        yield return Shot<PoisonBall>("PoisonBallGooey");

        yield return Shot<IceShard>("IceShard");
        yield return Area<IcePrison>("IcePrison", 2, 3);
        // Only the parent is returned. The core is built as a projectile, attached with a zero
        // local offset, and given a reference back to its parent.
        FrozenCoreparent core = Obj<FrozenCoreparent>("FrozenCoreParent");
        core.child = Projectile<FrozenCore>("FrozenCore", 1, 4);
        core.child.transform.SetParent(core.transform, false);
        core.child.parent = core.gameObject;
        yield return Prefab(core.gameObject);
        yield return Area<FrostAura>("FrostAura", 2.5f, 6);
        yield return Area<RayOfFrost>("RayOfFrost", 0.5f, 1);

        yield return Area<FlameSlash>("FlameSlash", 1, 1);
        yield return Shot<BigFireBall>("BigFireBall");
        yield return Area<Explosion>("Explosion", 2, 0.5f);
        yield return Area<HeatCore>("HeatCore", 2, 4);
        // The wheel moves at 3 instead of the default 8.
        yield return Prefab(Projectile<FireWheel>("FireWheel", 0.5f, 6, 3).gameObject);
        yield return Area<FireBreath>("FireBreath", 1.5f, 1);

        yield return Area<LightningBolt>("LightningBolt", 1);
        ChainLightning chain = Projectile<ChainLightning>("ChainLightningParent", 0.1f, 0.3f);
        // The "Bolt" sprite is a child of the chain's root object.
        chain.sprite_image = Obj<SpriteRenderer>("Bolt", chain.gameObject);
        yield return Prefab(chain.gameObject);
        yield return Area<ShockNova>("ShockNova", 3, 0.5f);
        yield return Rod<LightningRod>("LightningRod");
        yield return Shot<LightningRodBolt>("LightningRodBolt");
    }

    /// <summary>An effect that stays where it is put, with a trigger over its area.</summary>
    static GameObject Area<T>(string name, float radius, float duration = 3) where T : Projectile, new() =>
        Prefab(Projectile<T>(name, radius, duration).gameObject);

    /// <summary>A summon that a spell leaves behind: a rod, a mass or a spitter.</summary>
    static GameObject Rod<T>(string name) where T : Summons, new()
    {
        T rod = Obj<T>(name);
        rod.aggroRange = 8;
        rod.attackRange = 6;
        rod.AttackCooldown = rod.DefaultAttackCooldown = 1;
        rod.Damage = 3;
        return Prefab(rod.gameObject);
    }

    /// <summary>
    /// An enemy: the "Monster" trigger and body on the root, a "MonsterHitBox" child pointing back
    /// at it, a health bar, debuff icons, and an animator whose "Death" state releases it.
    /// </summary>
    public static GameObject Enemy<T>(string name, GameObject floatingText, float speed, int damage, float health, float range)
        where T : Enemies, new()
    {
        T enemy = Obj<T>(name);
        // The hit box child is named "MonsterHitBox". A click on it therefore contains "HitBox",
        // and DarkCommandSpell finds the enemy through HitBoxDetection.monster.
        enemy.tag = "Monster";
        enemy.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
        // Unity raises 2D trigger events only when one of the two colliders has a Rigidbody2D.
        enemy.gameObject.AddComponent<Rigidbody2D>();
        GameObject hitBox = Obj("MonsterHitBox", enemy.gameObject);
        hitBox.tag = "MonsterHitBox";
        hitBox.AddComponent<CircleCollider2D>().isTrigger = true;
        hitBox.AddComponent<HitBoxDetection>().monster = enemy;
        HealthBarScript bar = Obj<HealthBarScript>("HealthBar", enemy.gameObject);
        Set(bar, "image", Obj<Image>("Fill", bar.gameObject));
        enemy.health = new Stat();
        Set(enemy.health, "bar", bar);
        // baseVal, maxVal and currentVal all start at the same health, so an enemy spawns at full
        // health.
        Set(enemy.health, "baseVal", health);
        Set(enemy.health, "maxVal", health);
        Set(enemy.health, "currentVal", health);
        enemy.DebuffIcons = Obj<DebuffDisplay>("DebuffIcons", enemy.gameObject);
        // The icon starts inactive and serves as the template that the display copies.
        DebuffListItem icon = Obj<DebuffListItem>("DebuffIcon", enemy.DebuffIcons.gameObject, false);
        icon.Image = icon.gameObject.AddComponent<Image>();
        enemy.DebuffIcons.objectTemplate = icon.gameObject;
        enemy.DebuffIcons.textItems = new List<GameObject>();
        enemy.animator = enemy.gameObject.AddComponent<Animator>();
        enemy.animator.AddState("Death", 0.5f, new DeathBehaviour());
        enemy.DamageTakenText = floatingText;
        enemy.speed = speed;
        enemy.Damage = damage;
        enemy.AttackRange = range;
        enemy.AttackCooldown = 1.5f;
        // The division truncates: Cacoon's 5 gives 1 and SpiderWeb's 1 gives 0.
        enemy.HealthPerWave = (int)(health / 4);
        enemy.MaxXScale = enemy.MaxYScale = 1;
        enemy.Score = (int)health;
        return Prefab(enemy.gameObject);
    }

    /// <summary>The number an enemy shows when hit; it floats for half a second and is gone.</summary>
    static GameObject FloatingText()
    {
        GameObject text = Obj("DamageTakenText");
        GameObject number = Obj("Number", text);
        number.AddComponent<TextMeshPro>();
        number.AddComponent<DestroyOnAnimationEnd>();
        Animator animator = number.AddComponent<Animator>();
        animator.AddState("Float", 0.5f);
        // Float is the default state, so the number starts moving as soon as it spawns.
        animator.SetDefaultState("Float");
        animator.AddEvent("Float", "DestroyAnimationParent");
        return Prefab(text);
    }

    /// <summary>A projectile with a trigger of the given radius at scale 1.</summary>
    public static T Projectile<T>(string name, float radius = 0.5f, float duration = 3, float speed = 8) where T : Projectile, new()
    {
        T shot = Obj<T>(name);
        shot.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
        // The radius applies at scale 1, the scale that OriginalScale records.
        shot.gameObject.GetComponent<CircleCollider2D>().radius = radius;
        shot.OriginalScale = Vector3.one;
        shot.duration = duration;
        shot.ProjectileSpeed = speed;
        return shot;
    }

    /// <summary>
    /// Shots use radius 0.3, the default 3-second duration and speed 8.
    /// </summary>
    static GameObject Shot<T>(string name) where T : Projectile, new() => Prefab(Projectile<T>(name, 0.3f).gameObject);

    static GameObject Pickup(string name, int type)
    {
        Pickups pickup = Obj<Pickups>(name);
        // Each pickup prefab carries its own type number, which Pickups reads.
        pickup.pickupType = type;
        pickup.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
        return Prefab(pickup.gameObject);
    }

    /// <summary>Luna, the ten summons, the three minions, the rune summons and their shots.</summary>
    static IEnumerable<GameObject> Summons()
    {
        yield return Pet<Cat1>("Luna");
        yield return Pet<Grim>("Grim");
        yield return Pet<Nibbles>("Nibbles");
        yield return Pet<Gooey>("Gooey");
        // The configure lambdas run after the shared defaults in Pet, so their values replace
        // them.
        yield return Pet<TheThing>("TheThing", thing => { thing.StunCooldown = 2; });
        yield return Pet<Frosty>("Frosty", frosty => { Set(frosty, "FrostNovaRange", 4); Set(frosty, "FrozenHeartCooldown", 10f); });
        yield return Pet<Pets>("Tinsel");
        yield return Pet<Halogi>("Halogi", halogi => { Set(halogi, "SlamRange", 3); Set(halogi, "FlameRange", 4); Set(halogi, "FlameAuraDuration", 5f); });
        yield return Pet<Draco>("Draco", draco =>
        {
            Set(draco, "MinimumRange", 3f);
            Set(draco, "ChargeRange", 8f);
            Set(draco, "FireballRange", 6f);
            Set(draco, "FireBreathRange", 3f);
        });
        // The prefab is named "Leopold" while its class is Leopald.
        yield return Pet<Leopald>("Leopold", leopald =>
        {
            Set(leopald, "MinimumRange", 3f);
            Set(leopald, "ChargeRange", 8f);
            Set(leopald, "SlamRange", 3);
            leopald.StunCooldown = 2;
        });
        yield return Pet<Beat>("Beat", beat =>
        {
            Set(beat, "chargeDuration", 4f);
            Set(beat, "electrotempoDuration", 4f);
            beat.GrooveCooldown = 10;
        });
        yield return Pet<Pets>("Warrior");
        // Archer and Mage attack from 6 instead of the shared 1.5.
        yield return Pet<Archer>("Archer", archer => { archer.attackRange = 6; });
        yield return Pet<Mage>("Mage", mage => { mage.attackRange = 6; });
        yield return Pet<Pets>("WillowWisp");
        yield return Pet<Ghost>("Ghost");
        yield return Shot<Arrow>("Arrow");
        yield return Shot<ShadowBall>("ShadowBall");
        yield return Prefab(Projectile<ShadowBallExplosion>("ShadowBallExplosion", 1).gameObject);
    }

    /// <summary>A summon with an animator and plain numbers; configure sets its own.</summary>
    static GameObject Pet<T>(string name, System.Action<T> configure = null) where T : Pets, new()
    {
        T pet = Obj<T>(name);
        pet.animator = pet.gameObject.AddComponent<Animator>();
        pet.BaseSpeed = 3;
        pet.aggroRange = 8;
        pet.attackRange = 1.5f;
        // The current cooldown and DefaultAttackCooldown start equal.
        pet.AttackCooldown = pet.DefaultAttackCooldown = 1;
        pet.Damage = 3;
        pet.duration = 20;
        pet.HasSkill1 = true;
        pet.Skill1Cooldown = 5;
        pet.Skill2Cooldown = 8;
        // configure is optional, and a null one is skipped.
        configure?.Invoke(pet);
        return Prefab(pet.gameObject);
    }
}
