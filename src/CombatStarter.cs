/*
 * Starts a combat in the scene it is given: a player whose actions are cards picked through
 * InputActionPicker, against a pikeman picked by RandomActionPicker. Turns alternate: the
 * character begins its turn, its picker picks, the action is prepared and executed (a
 * MultiActionCombatAction's nested actions in order), and the turn ends, until one side is dead.
 * Then combat ends and CombatVisuals closes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds both sides, their actions and effects in Start, then runs turns through callbacks instead
/// of a loop. Each turn begins with BeginTurn, waits for the picker's ActionPicked, and waits for
/// PrepareForExecute. It then runs ExecuteInOrder through each Execute callback and finishes in
/// EndTurn, which either starts the next turn or ends the combat. _fighters and _turn are the only
/// state shared between these steps.
/// </summary>
public class CombatStarter : MonoBehaviour
{
    public CombatVisuals _combatVisuals;
    public TargetChooser _targetChooser;
    public TabManager _tabManager;
    public CardHand _cardHand;
    public SimpleButton _endTurnButton;
    public SorcererManaSystem _manaSystem;

    /// <summary>
    /// The order of this list is the turn order, and index 0, the player, decides Defeat or
    /// Victory.
    /// </summary>
    private List<Fighter> _fighters = new List<Fighter>();
    /// <summary>
    /// Counts every turn taken and is only ever read modulo the fighter count.
    /// </summary>
    private int _turn;

    public bool CombatOver { get; private set; }

    /// <summary>
    /// Groups what one combatant needs for a turn: allies and enemies are seen from that fighter's
    /// side.
    /// </summary>
    private class Fighter
    {
        public CombatCharacter Character;
        public IActionPicker Picker;
        public List<ICombatAction> Actions = new List<ICombatAction>();
        public List<CombatCharacter> Allies;
        public List<CombatCharacter> Enemies;
    }

    void Start()
    {
        List<CombatCharacter> players = new List<CombatCharacter>();
        List<CombatCharacter> enemies = new List<CombatCharacter>();
        CombatCharacter player = new CombatCharacter("Sorcerer", 30, false, CreateVisuals("Sorcerer"));
        CombatCharacter pikeman = new CombatCharacter("Pikeman", 20, false, CreateVisuals("Pikeman"));
        players.Add(player);
        enemies.Add(pikeman);

        // The battle area is opened before either character is placed in it.
        _combatVisuals.BeginCombat();
        player.Visuals.SetupAsAttacker(player, false, _combatVisuals);
        pikeman.Visuals.SetupAsDefender(pikeman, false, _combatVisuals);

        InputActionPicker inputPicker = gameObject.AddComponent<InputActionPicker>();
        inputPicker.Init(_cardHand, _tabManager.AddTab("Combat"), _tabManager.AddTab("World"), _endTurnButton, _manaSystem);
        _targetChooser.Init(_cardHand);
        // One filter serves both sides, because the ally and enemy lists are passed in on each
        // call: for the pikeman, "enemies" is the players list.
        ITargetFilter enemyFilter = new EnemyTargetFilter(new ITargetFilterRule[] { new AliveTargetFilterRule() });

        Fighter hero = AddFighter(player, inputPicker, players, enemies);
        // Cost takes fire, earth, water in that order, so Attack is free, Heal costs 1 water and
        // Growth costs 1 earth.
        hero.Actions.Add(new DamageTargetsAction(6, new InputSingleTargetPicker(_targetChooser, enemyFilter),
            CombatAnimationFactory.CreateAttackAnimation(), Cost(0, 0, 0), player, false, false, "Attack", "Deal [Damage] damage."));
        hero.Actions.Add(new HealTargetsAction(5, new SelfTargetPicker(player), CombatAnimationFactory.CreateHealAnimation(),
            Cost(0, 0, 1), player, true, false, "Heal", "Heal 5."));
        // Growth is given a lambda that creates a GrowthEffect, not an existing effect.
        PerformGenericAction growth = new PerformGenericAction(() => new GrowthEffect(player, 2, 3, 2), new SelfTargetPicker(player),
            CombatAnimationFactory.CreateGrowthAnimation(), Cost(0, 1, 0), player, true, false, "Growth", "Gain 2 strength and 3 block.");
        growth.SetRequiresFocus();
        hero.Actions.Add(growth);
        new HolyKnightEffect(player);

        // Added second, so the pikeman acts on odd turns.
        Fighter foe = AddFighter(pikeman, new RandomActionPicker(), enemies, players);
        foe.Actions.Add(new DamageTargetsAction(4, new RandomSingleTargetPicker(enemyFilter),
            EnemyCombatAnimationFactory.CreateArrowAnimation(), Cost(0, 0, 0), pikeman, false, false, "Thrust", "Deal 4 damage."));
        new PikemenEffect(pikeman, 2, CombatAnimationFactory.CreateAttackAnimation(), true);

        // The mana is set only after every action has been built.
        _manaSystem.ChangeMana(2, 2, 2);
        foreach (Fighter fighter in _fighters)
        {
            fighter.Picker.BeginCombat();
        }
        BeginTurn();
    }

    private CombatCharacterVisuals CreateVisuals(string characterName)
    {
        GameObject go = new GameObject(characterName);
        CombatCharacterVisuals visuals = go.AddComponent<CombatCharacterVisuals>();
        visuals._hpText = CreateText(go, "HP");
        visuals._blockText = CreateText(go, "Block");
        visuals._strengthText = CreateText(go, "Strength");
        return visuals;
    }

    private TextMesh CreateText(GameObject parent, string textName)
    {
        GameObject go = new GameObject(parent.name + textName);
        go.transform.parent = parent.transform;
        return go.AddComponent<TextMesh>();
    }

    private IActionPurchaser Cost(int fire, int earth, int water)
    {
        return new ManaActionPurchaser(_manaSystem, fire, earth, water);
    }

    private Fighter AddFighter(CombatCharacter character, IActionPicker picker, List<CombatCharacter> allies, List<CombatCharacter> enemies)
    {
        Fighter fighter = new Fighter { Character = character, Picker = picker, Allies = allies, Enemies = enemies };
        _fighters.Add(fighter);
        return fighter;
    }

    private void BeginTurn()
    {
        // With two fighters, turn 0 is the Sorcerer, 1 the Pikeman, 2 the Sorcerer again.
        Fighter fighter = _fighters[_turn % _fighters.Count];
        _combatVisuals.SetCombatState(fighter.Character.Name + "'s turn");
        fighter.Character.BeginTurn();
        // requiresRanged is the character's back-row flag, which is false for both here, so ranged
        // is never required.
        fighter.Picker.BeginPickingAction(fighter.Actions, fighter.Allies, fighter.Enemies, (action) => ActionPicked(fighter, action),
            fighter.Character.InBackRow, fighter.Character);
    }

    private void ActionPicked(Fighter fighter, ICombatAction action)
    {
        // A null action skips straight to EndTurn, with nothing prepared or executed.
        if (action == null)
        {
            EndTurn(fighter);
            return;
        }
        action.PrepareForExecute(fighter.Allies, fighter.Enemies, () =>
        {
            MultiActionCombatAction multi = action as MultiActionCombatAction;
            // The list is copied so that adding the action itself does not change the multi
            // action's own list; nested actions run first, the action itself last.
            List<ICombatAction> actions = multi == null ? new List<ICombatAction>() : new List<ICombatAction>(multi.GetNestedActions());
            actions.Add(action);
            ExecuteInOrder(fighter, actions, 0);
        });
    }

    private void ExecuteInOrder(Fighter fighter, List<ICombatAction> actions, int index)
    {
        if (index == actions.Count)
        {
            EndTurn(fighter);
            return;
        }
        // Each Execute callback starts the next index, so actions never overlap.
        actions[index].Execute(fighter.Allies, fighter.Enemies, () => ExecuteInOrder(fighter, actions, index + 1));
    }

    private void EndTurn(Fighter fighter)
    {
        fighter.Character.EndTurn();
        fighter.Picker.EndTurn();
        // Both sides are checked after every turn, so a death caused during this turn ends the
        // combat here.
        if (fighter.Allies.TrueForAll((c) => c.IsDead) || fighter.Enemies.TrueForAll((c) => c.IsDead))
        {
            EndCombat();
            return;
        }
        _turn++;
        BeginTurn();
    }

    private void EndCombat()
    {
        CombatOver = true;
        foreach (Fighter fighter in _fighters)
        {
            fighter.Character.EndCombat();
            fighter.Picker.EndCombat();
        }
        // If the player is dead, the result is Defeat even when the enemies are dead too.
        _combatVisuals.SetCombatState(_fighters[0].Character.IsDead ? "Defeat" : "Victory");
        _combatVisuals.CloseCombat(() => { });
    }
}
