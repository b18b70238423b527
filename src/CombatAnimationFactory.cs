/*
 * Creates spell and attack animations by instantiating a prefab from Resources and returning its
 * driving component as ITargetedCombatAnimation. Each Create method only pairs a resource path
 * with the component type that prefab carries. The shared generic method does the loading and
 * gives each new animation the shared SFX audio manager. Every call makes a new scene object, so
 * callers get a fresh animation each time.
 */
using System;
using UnityEngine;

public class CombatAnimationFactory
{
	/// <summary>
	/// T must be on the prefab's root object. If the prefab lacks it, ret is null and the
	/// SetAudioManager call throws. The method is public so the enemy factory can reuse it.
	/// </summary>
	public static ITargetedCombatAnimation CreateTargetedCombatAnimation<T> (string resourcePath) where T : MonoBehaviour, ITargetedCombatAnimation
	{
		GameObject go = UnityEngine.Object.Instantiate(Resources.Load(resourcePath)) as GameObject;
		// GetComponent looks only at the root object, not its children.
		ITargetedCombatAnimation ret = go.GetComponent<T>();
		ret.SetAudioManager(SFXAudioManager.Instance);
		return ret;
    }
	
	public static ITargetedCombatAnimation CreateAttackAnimation()
	{
		// This is the only path under Prefabs rather than Art/CombatAnimations.
		return CreateTargetedCombatAnimation<AttackAnimation>("Prefabs/AttackAnimation");
	}
	
	public static ITargetedCombatAnimation CreateGrowthAnimation()
	{
		// Many spells share TargetParticleFXCombatAnimation and differ only in their prefab.
		return CreateTargetedCombatAnimation<TargetParticleFXCombatAnimation>("Art/CombatAnimations/GrowthAnimation");
	}
	
	public static ITargetedCombatAnimation CreateFireSpearAnimation()
	{
		// TravelExplodeFXCombatAnimation drives fire spear, magic dart, explosive sparks,
		// incinerate and fire dart. Only the prefab differs between them.
		return CreateTargetedCombatAnimation<TravelExplodeFXCombatAnimation>("Art/CombatAnimations/FireSpearAnimation");
	}
	
	public static ITargetedCombatAnimation CreateMagicDartAnimation()
	{
		return CreateTargetedCombatAnimation<TravelExplodeFXCombatAnimation>("Art/CombatAnimations/MagicDartAnimation");
	}
	
	public static ITargetedCombatAnimation CreateFireBlastAnimation()
	{
		// This is the only spell that uses TravelExplodeLeftRightCombatAnimation.
		return CreateTargetedCombatAnimation<TravelExplodeLeftRightCombatAnimation>("Art/CombatAnimations/FireBlastAnimation");
	}
	
	public static ITargetedCombatAnimation CreateHealAnimation()
	{
		return CreateTargetedCombatAnimation<TargetParticleFXCombatAnimation>("Art/CombatAnimations/HealAnimation");
	}
	
	public static ITargetedCombatAnimation CreateAdrenalineAnimation()
	{
		return CreateTargetedCombatAnimation<TargetParticleFXCombatAnimation>("Art/CombatAnimations/AdrenalineAnimation");
	}
	
	public static ITargetedCombatAnimation CreateIceShieldAnimation()
	{
		return CreateTargetedCombatAnimation<TargetParticleFXCombatAnimation>("Art/CombatAnimations/IceShieldAnimation");
	}
	
	public static ITargetedCombatAnimation CreateIceWallAnimation()
	{
		return CreateTargetedCombatAnimation<TargetParticleFXCombatAnimation>("Art/CombatAnimations/IceWallAnimation");
	}
	
	public static ITargetedCombatAnimation CreateFireWhipAnimation()
	{
		// This is the only spell that uses WhipTravelExplodeFXCombatAnimation.
		return CreateTargetedCombatAnimation<WhipTravelExplodeFXCombatAnimation>("Art/CombatAnimations/FireWhipAnimation");
	}
	
	public static ITargetedCombatAnimation CreateSleepAnimation()
	{
		return CreateTargetedCombatAnimation<TargetParticleFXCombatAnimation>("Art/CombatAnimations/SleepAnimation");
	}
	
	public static ITargetedCombatAnimation CreateImbueAnimation()
	{
		return CreateTargetedCombatAnimation<TargetParticleFXCombatAnimation>("Art/CombatAnimations/ImbueAnimation");
	}
	
	public static ITargetedCombatAnimation CreatePoisonAnimation()
	{
		return CreateTargetedCombatAnimation<TargetParticleFXCombatAnimation>("Art/CombatAnimations/PoisonAnimation");
	}
	
	public static ITargetedCombatAnimation CreateBlessAnimation()
	{
		return CreateTargetedCombatAnimation<TargetParticleFXCombatAnimation>("Art/CombatAnimations/BlessAnimation");
	}
	
	public static ITargetedCombatAnimation CreateBashAnimation()
	{
		// Bash reuses the AttackAnimation component of the basic attack, with its own prefab.
		return CreateTargetedCombatAnimation<AttackAnimation>("Art/CombatAnimations/BashAnimation");
	}
	
	public static ITargetedCombatAnimation CreateExplosiveSparksAnimation()
	{
		return CreateTargetedCombatAnimation<TravelExplodeFXCombatAnimation>("Art/CombatAnimations/ExplosiveSparksAnimation");
	}
	
	public static ITargetedCombatAnimation CreateCurseAnimation()
	{
		return CreateTargetedCombatAnimation<TargetParticleFXCombatAnimation>("Art/CombatAnimations/CurseAnimation");
	}
	
	public static ITargetedCombatAnimation CreateChannelAnimation()
	{
		return CreateTargetedCombatAnimation<TargetParticleFXCombatAnimation>("Art/CombatAnimations/ChannelAnimation");
	}
	
	public static ITargetedCombatAnimation CreateSummonAnimation()
	{
		return CreateTargetedCombatAnimation<TargetParticleFXCombatAnimation>("Art/CombatAnimations/SummonAnimation");
	}
	
	public static ITargetedCombatAnimation CreateIncinerateAnimation()
	{
		// The path is used exactly as written. This prefab's name lacks the Animation suffix that
		// the others carry.
		return CreateTargetedCombatAnimation<TravelExplodeFXCombatAnimation>("Art/CombatAnimations/Incinerate");
	}
	
	public static ITargetedCombatAnimation CreateFireDartAnimation()
	{
		return CreateTargetedCombatAnimation<TravelExplodeFXCombatAnimation>("Art/CombatAnimations/FireDartAnimation");
	}
}
