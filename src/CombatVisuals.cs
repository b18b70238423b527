/*
 * Shows the battle area and runs its open and close animation. BeginCombat enables the box
 * collider under the main camera and starts a tween that grows this object's vertical scale from 0
 * to 1. Each combatant is parented here, set to layer 8, scaled, and moved to a slot that
 * UnitPlacer hands out. CloseCombat disables the collider, waits _delayScaleOutTime seconds, then
 * tweens the scale back to 0. At 0 it calls the closing callback, detaches the character visuals
 * and destroys its own GameObject. BeginCombat must run before the first Update, because Update
 * reads _scaleTweener.
 */
using System.Collections.Generic;
using UnityEngine;

public class CombatVisuals : MonoBehaviour, ICombatVisuals
{
    /// <summary>
    /// Multiplies _standardScaleSize when a combatant is set up: 64 x 0.5 gives units a local scale
    /// of 32 x 32 x 1.
    /// </summary>
    public float _unitScale = 0.5f;
    public Vector3 _standardScaleSize = new Vector3(64f, 64f, 1f);
    public float _unitXOffset = 20f;
    public float _battleRowYOffset = 20f;

    public GameObject _attackerPosition;
    public GameObject _defenderPosition;
    public TextMesh _stateDescriptor;

    public float _scaleInTime = .5f;
    public float _delayScaleOutTime = 2f;
    /// <summary>
    /// Counts down in Update. While it is above zero the tweener is not advanced, so this holds the
    /// closing tween back.
    /// </summary>
    private float _delayScaleOutTimer;

    private List<CombatCharacterVisuals> _characters = new List<CombatCharacterVisuals>();
    private FloatTweener _scaleTweener;
    private UnitPlacer _unitPlacer;
    private CombatVisualsSpace.ClosingFinishedDelegate _closeFinishedCallback;

    #region Lifecycle

    private void Awake()
    {
        // Created in Awake, so placement slots exist before any SetupAsAttacker or SetupAsDefender
        // call.
        _unitPlacer = new UnitPlacer(_attackerPosition, _defenderPosition, _unitXOffset, _battleRowYOffset);
    }

    public void BeginCombat()
    {
        // Turn on the boxcollider so the player notices the red battlefield is active.
        Camera.main.GetComponentInChildren<BoxCollider>().enabled = true;
        // Both the opening tween and the closing tween last _scaleInTime seconds.
        _scaleTweener = Tweener.Tween(0f, 1f, _scaleInTime, TweenAlgorithms.TweenType.Linear);
    }

    void Update()
    {
        // The timer is checked first, so during the close delay the scale stays at 1 even though a
        // new tween has already been made.
        if (_delayScaleOutTimer > 0f)
        {
            _delayScaleOutTimer -= Time.deltaTime;
        }
        else if (_scaleTweener.IsRunning())
        {
            UpdateScaleTweener();
        }
    }

    private void UpdateScaleTweener()
    {
        _scaleTweener.Update();
        Vector3 scale = transform.localScale;
        scale.y = _scaleTweener.GetValue();
        transform.localScale = scale;
        // The opening tween stops at 1, so only a finished closing tween passes this test. The
        // callback runs before the object is destroyed.
        if (!_scaleTweener.IsRunning() && scale.y == 0f)
        {
            _closeFinishedCallback();

            foreach (CombatCharacterVisuals characterVisuals in _characters)
            {
                if (characterVisuals != null)
                {
                    // Detaching the characters keeps Destroy from taking them down with this
                    // object. The null check skips characters whose objects are already gone.
                    characterVisuals.gameObject.transform.parent = null;
                }
            }

            Destroy(gameObject);
        }
    }

    #endregion

    #region Combatants

    public void SetupAsAttacker(CombatCharacterVisuals character, bool inBackRow)
    {
        SetupCombatant(character);
        // The world position is assigned after parenting, so the slot from UnitPlacer is used
        // as-is whatever this object's scale is.
        character.transform.position = _unitPlacer.GrabAttackerPosition(character, inBackRow);
    }

    private void SetupCombatant(CombatCharacterVisuals character)
    {
        // Applies the layer to every descendant, not just the root, so all of the unit's child
        // objects share layer 8.
        SetLayerRecursively(character.transform, 8);
        // Parenting comes before scaling, so the local scale is relative to this object and units
        // stretch with its open and close tweens.
        character.transform.parent = transform;
        character.transform.localScale = new Vector3(_standardScaleSize.x * _unitScale, 
            _standardScaleSize.y * _unitScale, 1f);
        character.gameObject.SetActive(true);
        // Remembered so that every combatant can be detached when the close finishes.
        _characters.Add(character);
    }

    private void SetLayerRecursively(Transform root, int layer)
    {
        root.gameObject.layer = layer;

        foreach (Transform child in root)
        {
            SetLayerRecursively(child, layer);
        }
    }

    public void SetupAsDefender(CombatCharacterVisuals character, bool inBackRow)
    {
        SetupCombatant(character);
        character.transform.position = _unitPlacer.GrabDefenderPosition(character, inBackRow);
    }

    public void AttackerDied(CombatCharacterVisuals character, bool inBackRow)
    {
        // Frees the unit's slot in the given row so UnitPlacer can hand it out again.
        _unitPlacer.ReleaseAttackerPosition(character, inBackRow);
    }

    public void DefenderDied(CombatCharacterVisuals character, bool inBackRow)
    {
        _unitPlacer.ReleaseDefenderPosition(character, inBackRow);
    }

    #endregion

    #region Closing Combat

    public void CloseCombat(CombatVisualsSpace.ClosingFinishedDelegate closeFinishedCallback)
    {
        // Disable the boxcollider so the player doesn't get confused when they try to select the End Turn button (they can't).
        Camera.main.GetComponentInChildren<BoxCollider>().enabled = false;
        // The delay and the 1-to-0 tween are set together. Update lets the tween advance only once
        // the delay has run out.
        _delayScaleOutTimer = _delayScaleOutTime;
        _scaleTweener = Tweener.Tween(1f, 0f, _scaleInTime, TweenAlgorithms.TweenType.Linear);
        _closeFinishedCallback = closeFinishedCallback;
    }

    #endregion

    #region Combat State

    public void SetCombatState(string combatState)
    {
        _stateDescriptor.text = combatState;
    }

    #endregion
}
