/// <summary>
/// Shadow mana, gained by GainShadowManaCombatAction.
/// </summary>
public class ShadowManaSource
{
    public int Mana { get; private set; }

    public void GainMana(int amount)
    {
        Mana += amount;
    }
}
