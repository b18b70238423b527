/*
 * The contracts of the combat's drawing: the battle area (ICombatVisuals), each combatant's
 * visuals (ICombatCharacterVisuals) and the animations that actions play.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Defines what the combat needs from its drawing layer. CombatStarter opens and closes the battle
/// area and sets the state text through ICombatVisuals. CombatCharacter reports every change
/// through ICombatCharacterVisuals, and actions drive ITargetedCombatAnimation.
/// </summary>
public static class CombatVisualsSpace
{
    public delegate void ClosingFinishedDelegate();
}

public interface ICombatVisuals
{
    void BeginCombat();
    /// <summary>
    /// inBackRow tells the battle area which row's place to give the character.
    /// </summary>
    void SetupAsAttacker(CombatCharacterVisuals character, bool inBackRow);
    void SetupAsDefender(CombatCharacterVisuals character, bool inBackRow);
    /// <summary>
    /// Called by a character's Die with the same row, so the place it took can be given back.
    /// </summary>
    void AttackerDied(CombatCharacterVisuals character, bool inBackRow);
    void DefenderDied(CombatCharacterVisuals character, bool inBackRow);
    void CloseCombat(CombatVisualsSpace.ClosingFinishedDelegate closeFinishedCallback);
    void SetCombatState(string combatState);
}

public delegate void DiedDelegate();

public interface ICombatCharacterVisuals
{
    /// <summary>
    /// Raised from CombatCharacterVisuals.Die after the character has been hidden.
    /// </summary>
    event DiedDelegate DiedEvent;
    void SetupAsAttacker(CombatCharacter combatCharacter, bool inBackRow, ICombatVisuals visuals);
    void SetupAsDefender(CombatCharacter combatCharacter, bool inBackRow, ICombatVisuals visuals);
    Vector3 GetPosition();
    void SetPosition(Vector3 position);
    void UpdateHP(int hp, int maxHP);
    void UpdateStrength(int strength);
    void Heal(int health);
    void UpdateBlock(int block);
    void Die();
    void HPDamage(int damage);
    void BlockDamage(int damage);
    GameObject GetGameObject();
    void CombatEnded();
    void CombatTurnEnded();
}

public interface ICombatAnimation
{
    /// <summary>
    /// AnimatedCombatAction applies its effect only when finishedCallback runs, so an
    /// implementation that never calls it stalls the turn.
    /// </summary>
    void BeginAnimation(Action finishedCallback);
}

public interface ITargetedCombatAnimation : ICombatAnimation
{
    /// <summary>
    /// AnimatedCombatAction calls this with the picked targets right before BeginAnimation.
    /// </summary>
    void PrepareAnimation(List<CombatCharacter> targets);
    void IncreaseAnimationTime(float time);
    void SetAudioManager(SFXAudioManager audioManager);
}
