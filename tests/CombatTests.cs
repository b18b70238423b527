/*
 * Checks the combat rules. Block, HP and status effects are traced turn by turn on bare
 * characters. Actions, target pickers, the enemy filter and the random action picker are driven
 * through their callbacks. The local Run helper chains PrepareForExecute into Execute, asserts
 * that nothing completes at once, and then lets one second of frames pass so the animation-driven
 * chain can finish.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CombatTests : SceneTest
{
    /// <summary>
    /// Shorthand for building the character lists that filters, formations and actions take.
    /// </summary>
    private static List<CombatCharacter> L(params CombatCharacter[] c) { return new List<CombatCharacter>(c); }

    [Fact]
    public void BlockAbsorbsDamageFirstAndZeroHPKills()
    {
        CombatCharacter c = Make.Character(5);
        // Traced with 5 HP: 3 block soaks 3 of the 4 damage, so block ends at 0 and HP at 4; the
        // later 9 damage stops HP at 0 instead of going negative.
        c.AddBlock(3);
        c.Damage(4);
        Assert.Equal(0, c.Block);
        Assert.Equal(4, c.HP);
        c.Damage(9);
        Assert.Equal(0, c.HP);
        Assert.True(c.IsDead);
    }

    [Fact]
    public void CurseDoublesDamageUntilItsTurnsRunOut()
    {
        CombatCharacter c = Make.Character(20);
        // With 20 HP, a 2-damage hit takes 4 while the one-turn curse lasts (20 to 16); after
        // BeginTurn the same hit takes only 2 (16 to 14).
        new CurseEffect(c, 1);
        c.Damage(2);
        Assert.Equal(16, c.HP);
        c.BeginTurn();
        c.Damage(2);
        Assert.Equal(14, c.HP);
    }

    [Fact]
    public void DarknessGivesTheFormationBlockOnlyOnALethalHit()
    {
        CombatCharacter c = Make.Character(5), ally = Make.Character(5);
        new DarknessEffect(c, new CombatFormation(L(c, ally)), Make.Animation());
        // The first hit of 3 leaves 2 HP and gives no block. The second hit of 2 would be lethal,
        // so the ally gains 2 block and the character is not killed.
        c.Damage(3);
        Assert.Equal(0, ally.Block);
        c.Damage(2);
        Assert.Equal(2, ally.Block);
        Assert.False(c.IsDead);
    }

    [Fact]
    public void GrowthTakesItsStrengthBackOnceAfterItsTurnsOrCombatEnd()
    {
        CombatCharacter c = Make.Character();
        new GrowthEffect(c, 2, 3, 1);
        Assert.Equal(2, c.Strength);
        Assert.Equal(3, c.Block);
        // Both the turn count running out and EndCombat happen here, yet Strength ends at 0, not
        // -2. The 2 points are returned only once, and the 3 block granted on creation stays.
        c.BeginTurn();
        c.EndCombat();
        Assert.Equal(0, c.Strength);
        Assert.Equal(3, c.Block);
    }

    [Fact]
    public void HolyKnightHealsAndPhoenixRisesOnTheSecondTurn()
    {
        CombatCharacter c = Make.Character(10);
        new HolyKnightEffect(c);
        new PhoenixEffect(c, 4, 1);
        // 10 HP minus 3 is 7, and the first BeginTurn heals that to 8 without block. Only after
        // two more turns does the phoenix grant its 4 block and 1 strength.
        c.Damage(3);
        c.BeginTurn();
        Assert.Equal(8, c.HP);
        Assert.Equal(0, c.Block);
        c.BeginTurn();
        c.BeginTurn();
        Assert.Equal(4, c.Block);
        Assert.Equal(1, c.Strength);
    }

    [Fact]
    public void PikemenCounterDamagesTheAttackerShowsTextAndStopsAtCombatEnd()
    {
        CombatCharacter pikeman = Make.Character(), attacker = Make.Character();
        new PikemenEffect(pikeman, 2, Make.Animation(), true);
        // An attack on the pikeman counters the attacker for 2 (10 to 8) and spawns a CombatText
        // object reading Counter. After EndCombat, a second attack leaves the attacker at 8.
        pikeman.Attacked(attacker, Make.Animation());
        Assert.Equal(8, attacker.HP);
        Assert.Equal("Counter", GameObject.Find("CombatText").GetComponent<TextMesh>().text);
        pikeman.EndCombat();
        pikeman.Attacked(attacker, Make.Animation());
        Assert.Equal(8, attacker.HP);
    }

    [Fact]
    public void ShadowDiesWhenCombatEnds()
    {
        CombatCharacter c = Make.Character();
        new ShadowEffect(c);
        c.EndCombat();
        Assert.True(c.IsDead);
    }

    /// <summary>
    /// PrepareForExecute receives a continuation that starts Execute, which in turn sets done. The
    /// first assert shows that neither step finishes synchronously, and one second of frames is
    /// enough for the whole chain.
    /// </summary>
    private static void Run(ICombatAction action, List<CombatCharacter> allies, List<CombatCharacter> enemies)
    {
        bool done = false;
        action.PrepareForExecute(allies, enemies, () => action.Execute(allies, enemies, () => done = true));
        Assert.False(done);
        SceneTest.Run(1f);
        Assert.True(done);
    }

    [Fact]
    public void AttackDamagesAfterItsAnimationAndRaisesAttacked()
    {
        CombatCharacter owner = Make.Character(), enemy = Make.Character();
        bool attacked = false;
        // The handler records whether the attacker passed to AttackedEvent is the action's owner.
        enemy.AttackedEvent += (a, anim) => attacked = a == owner;
        Run(new DamageTargetsAction(3, new SingleTargetPicker(Make.Enemies()), Make.Animation(), Make.Free(), owner, false, false, "Attack", ""),
            L(owner), L(enemy));
        Assert.Equal(7, enemy.HP);
        Assert.True(attacked);
    }

    [Fact]
    public void DamageActionsWithSomethingOrSouls()
    {
        CombatCharacter owner = Make.Character(), enemy = Make.Character(20);
        CombatCharacter helped = null;
        // The delegate receives the owner. The 1 damage takes the enemy from 20 to 19, and the
        // souls action with 3 souls then deals 4 (19 to 15), the same number it writes into the
        // [Damage] placeholder.
        Run(new DamageAndDoSomething((o) => helped = o, 1, new SingleTargetPicker(Make.Enemies()), Make.Animation(), Make.Free(), owner, false, false, "Hit", ""),
            L(owner), L(enemy));
        Assert.Same(owner, helped);
        DamageBasedOnSoulsAction souls = new DamageBasedOnSoulsAction(new SingleTargetPicker(Make.Enemies()), Make.Animation(), Make.Free(), owner, false, false, "Souls", "", new SoulEater { Souls = 3 });
        Run(souls, L(owner), L(enemy));
        Assert.Equal(15, enemy.HP);
        Assert.Equal("Deal 4", souls.UpdateDescription("Deal [Damage]"));
    }

    [Fact]
    public void HealSkipsTheDeadAndSelfActionsActOnTheOwner()
    {
        CombatCharacter owner = Make.Character(), dead = Make.Character();
        // Owner goes from 10 to 5 and is healed by 2 to 7. The killed character stays at 0 because
        // healing skips the dead.
        owner.Damage(5);
        dead.Kill();
        ShadowManaSource shadow = new ShadowManaSource();
        bool generic = false;
        Run(new HealTargetsAction(2, new SelfTargetPicker(owner), Make.Animation(), Make.Free(), owner, true, false, "Heal", ""), L(owner), L());
        Run(new HealTargetsAction(2, new SelfTargetPicker(dead), Make.Animation(), Make.Free(), dead, true, false, "Heal", ""), L(dead), L());
        Run(new GainShadowManaCombatAction(3, Make.Animation(), Make.Free(), owner, shadow, "Shadow", ""), L(owner), L());
        Run(new PerformGenericAction(() => generic = true, new SelfTargetPicker(owner), Make.Animation(), Make.Free(), owner, true, false, "Do", ""), L(owner), L());
        Assert.Equal(7, owner.HP);
        Assert.Equal(0, dead.HP);
        Assert.Equal(3, shadow.Mana);
        Assert.True(generic);
    }

    [Fact]
    public void PreparingPaysTheManaCost()
    {
        // The 1 fire mana is set inside Make.Mana before this handler subscribes, so the only
        // counted change is the payment made by PrepareForExecute.
        SorcererManaSystem mana = Make.Mana(1, 0, 0);
        int changes = 0;
        mana.FireManaChangedEvent += (v) => changes++;
        CombatCharacter owner = Make.Character();
        DamageTargetsAction action = new DamageTargetsAction(1, new SelfTargetPicker(owner), Make.Animation(), new ManaActionPurchaser(mana, 1, 0, 0), owner, false, false, "Bolt", "");
        Assert.True(action.CanAfford());
        action.PrepareForExecute(L(owner), L(), () => { });
        Assert.False(action.CanAfford());
        Assert.Equal(1, changes);
    }

    [Fact]
    public void EnemyFilterKeepsLivingFrontRowEnemiesFirst()
    {
        CombatCharacter ally = Make.Character(), front = Make.Character(), back = Make.Character(10, true);
        ITargetFilter filter = Make.Enemies();
        // Only the second list is searched, so the ally never appears. The living front-row enemy
        // is kept over the back-row one, and the back row is offered only once the front is dead.
        Assert.Equal(L(front), filter.FilterTargetChoices(L(ally), L(front, back)));
        front.Kill();
        Assert.Equal(L(back), filter.FilterTargetChoices(L(ally), L(front, back)));
    }

    [Fact]
    public void RandomPickersPickAmongTheChoices()
    {
        CombatCharacter a = Make.Character(), b = Make.Character();
        RandomSingleTargetPicker single = new RandomSingleTargetPicker(Make.Enemies());
        HashSet<CombatCharacter> picked = new HashSet<CombatCharacter>();
        // Forty single picks over two choices are expected to hit both of them at least once.
        for (int i = 0; i < 40; i++)
        {
            single.BeginPicking(L(), L(a, b), a, () => { });
            Assert.Single(single.Targets);
            picked.Add(single.Targets[0]);
        }
        Assert.Equal(2, picked.Count);
        // When unique picks are asked for, 3 picks over 2 choices yield just the 2 distinct
        // characters; allowing repeats yields all 3.
        RandomMultiTargetPicker unique = new RandomMultiTargetPicker(Make.Enemies(), 3, true);
        unique.BeginPicking(L(), L(a, b), a, () => { });
        Assert.Equal(2, unique.Targets.Count);
        Assert.NotSame(unique.Targets[0], unique.Targets[1]);
        RandomMultiTargetPicker repeats = new RandomMultiTargetPicker(Make.Enemies(), 3, false);
        repeats.BeginPicking(L(), L(a, b), a, () => { });
        Assert.Equal(3, repeats.Targets.Count);
    }

    [Fact]
    public void RandomActionPickerPicksOnlyAffordableRangedActionsOrNull()
    {
        CombatCharacter owner = Make.Character();
        ICombatAction melee = new PerformGenericAction(() => { }, new SelfTargetPicker(owner), Make.Animation(), Make.Free(), owner, false, false, "Melee", "");
        ICombatAction ranged = new PerformGenericAction(() => { }, new SelfTargetPicker(owner), Make.Animation(), Make.Free(), owner, true, false, "Ranged", "");
        ICombatAction costly = new PerformGenericAction(() => { }, new SelfTargetPicker(owner), Make.Animation(), new ManaActionPurchaser(Make.Mana(0, 0, 0), 1, 0, 0), owner, true, false, "Costly", "");
        RandomActionPicker picker = new RandomActionPicker();
        // Starting from melee means the later Assert.Null can only pass if the callback really was
        // called with null.
        ICombatAction picked = melee;
        // Costly needs 1 fire from an empty pool, so it cannot be afforded. With the fifth
        // argument true, the only choice that comes back is the ranged action. In the second call
        // the sole action is unaffordable, and the callback gets null.
        picker.BeginPickingAction(new List<ICombatAction> { melee, ranged, costly }, L(owner), L(), (a) => picked = a, true, owner);
        Assert.Same(ranged, picked);
        picker.BeginPickingAction(new List<ICombatAction> { costly }, L(owner), L(), (a) => picked = a, false, owner);
        Assert.Null(picked);
    }
}
