/*
 * Target filter whose starting pool is only the enemies list. The base filter's later steps work
 * from that pool.
 */
using System.Collections.Generic;

public class EnemyTargetFilter : BaseTargetFilter
{
    public EnemyTargetFilter(ITargetFilterRule[] targetFilterRules) : base(targetFilterRules) { }
    protected override List<CombatCharacter> FilterBeforeBackRowFiltering(List<CombatCharacter> allies, List<CombatCharacter> enemies)
    {
        // Returns the caller's list itself, not a copy. Allies are ignored.
        return enemies;
    }
}
