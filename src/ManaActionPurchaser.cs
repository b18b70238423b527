/*
 * Pays an action's fire, earth and water cost from the SorcererManaSystem, and gives it back.
 */
public class ManaActionPurchaser : IActionPurchaser
{
    private SorcererManaSystem _manaSystem;
    private int _fire;
    private int _earth;
    private int _water;

    public ManaActionPurchaser(SorcererManaSystem manaSystem, int fire, int earth, int water)
    {
        _manaSystem = manaSystem;
        _fire = fire;
        _earth = earth;
        _water = water;
    }

    /// <summary>
    /// Affordable only when every kind meets its cost; a zero cost always passes, so a cost of 2
    /// fire, 0 earth and 0 water needs only FireMana &gt;= 2.
    /// </summary>
    public bool CanAfford()
    {
        return _manaSystem.FireMana >= _fire && _manaSystem.EarthMana >= _earth && _manaSystem.WaterMana >= _water;
    }

    public void Purchase()
    {
        // Spends by passing the negated costs; ChangeMana then raises an event only for each kind
        // whose cost is non-zero.
        _manaSystem.ChangeMana(-_fire, -_earth, -_water);
    }

    public void Unpurchase()
    {
        // Exact inverse of Purchase, refunding the same three amounts.
        _manaSystem.ChangeMana(_fire, _earth, _water);
    }
}
