/*
 * Applies the same delayed linear fade to a TextMesh colour. The starting colour is read once in
 * Start, and its RGB values are kept throughout.
 */
using UnityEngine;

public class FadeText : MonoBehaviour
{
	public float _finalAlpha;
	
	private float _timer;
	
	private TextMesh _myText;
	private Color _startColor;
	private float _startAlpha;
	
	public float _delay;
	private float _delayTimer;
	
	public float _fadeTime = 2.0f;
	
	void Start()
	{
		_myText = GetComponent<TextMesh>();
		_startColor = _myText.color;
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
		
		_myText.color = new Color(_startColor.r, _startColor.g, _startColor.b, (_finalAlpha-_startAlpha)*t+_startAlpha);
		
		if (_timer > _fadeTime)
		{
			_myText.color = new Color(_startColor.r, _startColor.g, _startColor.b, _finalAlpha);
			// Only this component is destroyed; the text object stays at its final alpha.
			Destroy(this);
		}
	}
}
