/*
 * Waits _delay seconds, then moves the alpha of this object's Sprite tint linearly from its
 * starting value to _finalAlpha over _fadeTime. It then snaps to the exact final value and removes
 * itself.
 */
using UnityEngine;

public class FadeSprite : MonoBehaviour
{
	public float _finalAlpha;
	
	private float _timer;
	
	private Sprite _mySprite;
	private Color _startColor;
	private float _startAlpha;
	
	public float _delay;
	private float _delayTimer;
	
	public float _fadeTime = 2.0f;
	
	void Start()
	{
		_mySprite = GetComponent<Sprite>();
		_startColor = _mySprite.GetTintColor();
		_startAlpha = _startColor.a;
	}
	
	void Update()
	{
		// Don't start fading right away use delay.
		if (_delayTimer < _delay)
		{
			_delayTimer += Time.deltaTime;
			return;
		}
		
		_timer += Time.deltaTime;
		float t = _timer/_fadeTime;
		
		// For example, fading alpha from 1 to 0 over 2 seconds gives 0.75 after half a second.
		_mySprite.SetTintColor(new Color(_startColor.r, _startColor.g, _startColor.b, (_finalAlpha-_startAlpha)*t+_startAlpha));
		
		if (_timer > _fadeTime)
		{
			_mySprite.SetTintColor(new Color(_startColor.r, _startColor.g, _startColor.b, _finalAlpha));
			Destroy(this);
		}
	}
}
