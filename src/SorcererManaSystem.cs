/*
 * Holds the fire, earth and water mana, and raises each kind's changed event when it changes.
 */
using System;
using UnityEngine;

public class SorcererManaSystem : MonoBehaviour
{
    public event Action<int> FireManaChangedEvent = delegate { };
    public event Action<int> EarthManaChangedEvent = delegate { };
    public event Action<int> WaterManaChangedEvent = delegate { };

    public int FireMana { get; private set; }
    public int EarthMana { get; private set; }
    public int WaterMana { get; private set; }

    public void ChangeMana(int fire, int earth, int water)
    {
        FireMana += fire;
        EarthMana += earth;
        WaterMana += water;
        if (fire != 0) FireManaChangedEvent(FireMana);
        if (earth != 0) EarthManaChangedEvent(EarthMana);
        if (water != 0) WaterManaChangedEvent(WaterMana);
    }
}
