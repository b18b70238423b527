/// <summary>
/// Creates enemy attack and buff animations through CombatAnimationFactory's shared loader, pairing
/// each prefab path with the component type that drives it.
/// </summary>
public class EnemyCombatAnimationFactory
{
	public static ITargetedCombatAnimation CreateArrowAnimation()
	{
		// The arrow, floating eye, air elemental, witch and warlock attacks all use
		// TravelExplodeFXCombatAnimation and differ only in their prefab.
		return CombatAnimationFactory.CreateTargetedCombatAnimation<TravelExplodeFXCombatAnimation>("Art/CombatAnimations/ArrowAttackAnimation");
	}
	
	public static ITargetedCombatAnimation CreateMonkBuffAnimation()
	{
		// This is the only enemy effect that uses TargetParticleFXCombatAnimation.
		return CombatAnimationFactory.CreateTargetedCombatAnimation<TargetParticleFXCombatAnimation>("Art/CombatAnimations/MonkBuffAnimation");
	}
	
	public static ITargetedCombatAnimation CreateFloatingEyeAttackAnimation()
	{
		return CombatAnimationFactory.CreateTargetedCombatAnimation<TravelExplodeFXCombatAnimation>("Art/CombatAnimations/EyeballDartAnimation");
	}
	
	public static ITargetedCombatAnimation CreateAirElementalAttackAnimation()
	{
		return CombatAnimationFactory.CreateTargetedCombatAnimation<TravelExplodeFXCombatAnimation>("Art/CombatAnimations/AirElementalDartAnimation");
	}
	
	public static ITargetedCombatAnimation CreateWitchAttackAnimation()
	{
		return CombatAnimationFactory.CreateTargetedCombatAnimation<TravelExplodeFXCombatAnimation>("Art/CombatAnimations/TwirlingBoltAnimation");
	}
	
	public static ITargetedCombatAnimation CreateWarlockAttackAnimation()
	{
		return CombatAnimationFactory.CreateTargetedCombatAnimation<TravelExplodeFXCombatAnimation>("Art/CombatAnimations/TwinTwirlingBoltAnimation");
	}
	
	public static ITargetedCombatAnimation CreateAtshenAttackAnimation()
	{
		// The Atshen and Akhlut attacks both use PullAttackAnimation, each with its own prefab.
		return CombatAnimationFactory.CreateTargetedCombatAnimation<PullAttackAnimation>("Art/CombatAnimations/AtshenAttack");
	}
	
	public static ITargetedCombatAnimation CreateAkhlutAttackAnimation()
	{
		return CombatAnimationFactory.CreateTargetedCombatAnimation<PullAttackAnimation>("Art/CombatAnimations/AkhlutAttack");
	}
}
