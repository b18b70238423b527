/*
 * Runs a target-picking mode for combat. BeginPicking attaches a click callback and a highlight to
 * each candidate's art and records which character each art belongs to. It also shows the prompt
 * and aim line and forces the card hand inactive. While picking, Update redraws a curved line from
 * the picker to the mouse. A click on highlighted art hands its character to the callback, then
 * FinishTargetChooser removes every added component and highlight and releases the hand. Init must
 * supply the card hand before picking starts.
 */
using System.Collections.Generic;
using UnityEngine;

public class TargetChooser : MonoBehaviour 
{
	public TextMesh _visuals;
	public float _y = 40;
	
	public float _width = 100;
	public float _height = 30;
	
	/// <summary>
	/// Maps clicked art back to its character. Add throws if two candidates share the same art
	/// object.
	/// </summary>
	private Dictionary<GameObject, CombatCharacter> _artToCombatCharacter = new Dictionary<GameObject, CombatCharacter>();
	
	private TargetChosenDelegate _finishedPickingCallback;
	/// <summary>
	/// Holds everything added during one picking session, so it can all be destroyed when the
	/// session ends.
	/// </summary>
	private List<Component> _extraneousMonoBehaviours = new List<Component>();
	private List<GameObject> _extraneousGameObjects = new List<GameObject>();
	
	private bool _choosingTarget;
	private CombatCharacter _picker;
	private LineRenderer _lineRenderer;
	private Camera _uiCamera;
	private CardHand _cardHand;

	void Start()
	{
		_visuals.gameObject.SetActive(false);

		_lineRenderer = GetComponent<LineRenderer>();
		_lineRenderer.enabled = false;
		
		_uiCamera = GameObject.Find("UICamera").GetComponent<Camera>();
	}
	
	public void Init(CardHand cardHand)
	{
		_cardHand = cardHand;
	}
	
	public delegate void TargetChosenDelegate(CombatCharacter character);
	public void BeginPicking(List<CombatCharacter> choices, CombatCharacter picker, TargetChosenDelegate finishedPickingCallback)
	{
		_finishedPickingCallback = finishedPickingCallback;

		PrepareAllTargettableArtForTargetting(choices);
		_choosingTarget = true;
		_picker = picker;
		_visuals.gameObject.SetActive(true);
		_lineRenderer.enabled = true;
		_cardHand.ForceInactive();
	}
	
	private void PrepareAllTargettableArtForTargetting(List<CombatCharacter> possibleTargets)
	{
		// Clears any previous session first, so calling BeginPicking twice leaves no stale
		// highlights or callbacks.
		ClearTargettingVisuals();

		foreach (CombatCharacter c in possibleTargets)
		{
			PrepareArtForTargetting(c.Visuals.GetGameObject(), c);
		}
	}
	
	private void PrepareArtForTargetting(GameObject go, CombatCharacter character)
	{
		MouseClickCallback mouseClick = go.AddComponent<MouseClickCallback>();
		_extraneousMonoBehaviours.Add(mouseClick);
		mouseClick.RegisterToMouseClickedEvent(TargetClicked);
		
		GameObject highlightGo = VisualFactory.CreateHighlightForArt(go, new Color(1, 228/255.0f, 76/255.0f, 0.3f), 1.2f);
		_extraneousGameObjects.Add(highlightGo);
		
		_artToCombatCharacter.Add(go, character);
	}

	private void TargetClicked(GameObject target)
	{
		CombatCharacter character = _artToCombatCharacter[target];
		// The callback runs before cleanup, while the prompt and highlights are still in place.
		_finishedPickingCallback(character);
		FinishTargetChooser();
	}

	public void FinishTargetChooser()
	{
		ClearTargettingVisuals();
		_choosingTarget = false;
		_visuals.gameObject.SetActive(false);
		_lineRenderer.enabled = false;
		_cardHand.StopForcingInactive();
	}
	
	private void ClearTargettingVisuals()
	{
		foreach (Component c in _extraneousMonoBehaviours)
		{
			Destroy(c);
		}
		
		foreach (GameObject g in _extraneousGameObjects)
		{
			Destroy(g);
		}
		
		_extraneousMonoBehaviours.Clear();
		_extraneousGameObjects.Clear();
		
		_artToCombatCharacter.Clear();
	}
	
	void Update()
	{
		if (_choosingTarget)
		{
			DrawLineFromSorcererToMouse();
		}
	}
	
	private void DrawLineFromSorcererToMouse()
	{
		Vector3 sorcererPosition = _picker.Visuals.GetPosition();
		Vector3 mousePosition = _uiCamera.ScreenToWorldPoint(Input.mousePosition);
		
		List<Vector3> positions = GetLineSplineForPositions(sorcererPosition, mousePosition);
		
		// Only the first 50 computed points are written to the line renderer.
		for (int i=0;i<50;++i)
		{
			_lineRenderer.SetPosition(i, positions[i]);
		}
	}
	
	/// <summary>
	/// x moves linearly from the picker to the mouse while y follows the ease-in curve, so the line
	/// bends instead of running straight. z stays at -100.
	/// </summary>
	private List<Vector3> GetLineSplineForPositions(Vector3 start, Vector3 end) 
	{
		List<Vector3> positions = new List<Vector3>();
		
		for (float t=0;t<1.0f;t+=0.02f)
		{
			positions.Add(new Vector3(Interpolate(start.x, end.x, t), Interpolate(start.y, end.y, TweenAlgorithms.EaseInCubic(t)), -100));
		}
		
		return positions;
	}
	
	private float Interpolate(float start, float end, float t)
	{
		return Mathf.Lerp(start, end, t);
	}
}
