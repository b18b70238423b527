/*
 * A combatant: HP, block and strength, and the events that effects hook into. Damage first lets
 * ModifyDamageEvent change the amount, raises DamagedEvent, lets block absorb what it can and
 * takes the rest from HP. Every change is shown through Visuals.
 */
using System;

/// <summary>
/// Holds a combatant's numbers and applies damage, healing, block and strength. It pushes each
/// change to its ICombatCharacterVisuals. Effects subscribe to its events, and CombatStarter calls
/// BeginTurn, EndTurn and EndCombat on it.
/// </summary>
public class CombatCharacter
{
    /// <summary>
    /// The ref parameter lets every handler change the amount in turn before it is applied.
    /// </summary>
    public delegate void ModifyDamageDelegate(ref int damage);
    public delegate void DamagedDelegate(int damage);
    public delegate void AttackedDelegate(CombatCharacter attacker, ITargetedCombatAnimation animation);

    public event Action BeginTurnEvent = delegate { };
    public event Action CombatEndedEvent = delegate { };
    /// <summary>
    /// Each event starts with an empty handler, so it can be raised without a null check.
    /// </summary>
    public event ModifyDamageDelegate ModifyDamageEvent = delegate { };
    public event DamagedDelegate DamagedEvent = delegate { };
    public event AttackedDelegate AttackedEvent = delegate { };

    private int _strength;

    public CombatCharacter(string name, int maxHP, bool inBackRow, ICombatCharacterVisuals visuals)
    {
        Name = name;
        MaxHP = maxHP;
        HP = maxHP;
        InBackRow = inBackRow;
        Visuals = visuals;
    }

    public string Name { get; private set; }
    public int HP { get; private set; }
    public int MaxHP { get; private set; }
    public int Block { get; private set; }
    public bool InBackRow { get; private set; }
    public bool IsDead { get { return HP <= 0; } }
    public ICombatCharacterVisuals Visuals { get; private set; }

    public int Strength
    {
        get { return _strength; }
        set
        {
            _strength = value;
            // The new value is shown at once, so Visuals must be set before Strength is assigned.
            Visuals.UpdateStrength(value);
        }
    }

    public void Damage(int damage)
    {
        ModifyDamageEvent(ref damage);
        // Handlers see the amount after ModifyDamageEvent has changed it, but before block takes
        // its share.
        DamagedEvent(damage);

        // With Block 3 and damage 5, blocked is 3, Block drops to 0, and 2 damage reaches HP.
        int blocked = Math.Min(Block, damage);
        if (blocked > 0)
        {
            Block -= blocked;
            Visuals.BlockDamage(blocked);
            Visuals.UpdateBlock(Block);
        }

        int hpDamage = damage - blocked;
        // A character that is already dead still loses block, but takes no further HP damage and
        // gets no second Die.
        if (hpDamage > 0 && !IsDead)
        {
            // HP is clamped at 0, so HP 2 hit for 5 ends at 0 and Die runs once, on that
            // transition.
            HP = Math.Max(0, HP - hpDamage);
            Visuals.HPDamage(hpDamage);
            Visuals.UpdateHP(HP, MaxHP);
            if (IsDead)
            {
                Visuals.Die();
            }
        }
    }

    public void Heal(int health)
    {
        // The gain is capped at MaxHP, but Visuals.Heal gets the full amount: 28/30 healed by 5
        // becomes 30/30 and shows 5. There is no dead check, so healing raises a character at 0 HP
        // back above 0.
        HP = Math.Min(MaxHP, HP + health);
        Visuals.Heal(health);
        Visuals.UpdateHP(HP, MaxHP);
    }

    public void AddBlock(int block)
    {
        Block += block;
        Visuals.UpdateBlock(Block);
    }

    public void Kill()
    {
        // Kill bypasses block, ModifyDamageEvent and DamagedEvent.
        if (!IsDead)
        {
            HP = 0;
            Visuals.UpdateHP(HP, MaxHP);
            Visuals.Die();
        }
    }

    public void Attacked(CombatCharacter attacker, ITargetedCombatAnimation animation)
    {
        AttackedEvent(attacker, animation);
    }

    public void BeginTurn()
    {
        BeginTurnEvent();
    }

    public void EndTurn()
    {
        Visuals.CombatTurnEnded();
    }

    public void EndCombat()
    {
        // Effects hear of the combat's end before the visuals do.
        CombatEndedEvent();
        Visuals.CombatEnded();
    }
}
