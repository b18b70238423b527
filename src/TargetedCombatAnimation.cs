/*
 * The animation components that CombatAnimationFactory and EnemyCombatAnimationFactory load from
 * their prefabs. Each plays on its targets for _animationTime seconds of frames, then calls the
 * finished callback; IncreaseAnimationTime lengthens the one that is playing. They differ only in
 * their prefab's art.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TargetedCombatAnimation : MonoBehaviour, ITargetedCombatAnimation
{
    public float _animationTime = 0.5f;

    private float _timeLeft;
    private bool _playing;
    private Action _finishedCallback;
    private SFXAudioManager _audioManager;

    public List<CombatCharacter> Targets { get; private set; }

    public void PrepareAnimation(List<CombatCharacter> targets)
    {
        Targets = targets;
    }

    public void BeginAnimation(Action finishedCallback)
    {
        _finishedCallback = finishedCallback;
        _timeLeft = _animationTime;
        _playing = true;
    }

    public void IncreaseAnimationTime(float time)
    {
        _timeLeft += time;
    }

    public void SetAudioManager(SFXAudioManager audioManager)
    {
        _audioManager = audioManager;
    }

    void Update()
    {
        if (!_playing)
        {
            return;
        }
        _timeLeft -= Time.deltaTime;
        if (_timeLeft <= 0f)
        {
            _playing = false;
            _finishedCallback();
        }
    }
}

public class AttackAnimation : TargetedCombatAnimation { }

public class TargetParticleFXCombatAnimation : TargetedCombatAnimation { }

public class TravelExplodeFXCombatAnimation : TargetedCombatAnimation { }

public class TravelExplodeLeftRightCombatAnimation : TravelExplodeFXCombatAnimation { }

public class WhipTravelExplodeFXCombatAnimation : TravelExplodeFXCombatAnimation { }

public class PullAttackAnimation : TargetedCombatAnimation { }
