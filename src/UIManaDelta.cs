/*
 * Shows a mana change as coloured text for two seconds, solid for the first second and fading out
 * over the second.
 */
using UnityEngine;

public class UIManaDelta : MonoBehaviour
{
	private const float kDisplayTime = 1.0f;
	private const float kSolidTime = 1.0f;

	private TextMesh _text;
	private float _displayTimer = 0;
	private Color _baseColor;

	void Awake()
	{
		_text = GetComponent<TextMesh>();
	}
	
	public void SetDelta(int amount)
	{
		// Positive amounts get a plus sign and green. Zero and negative amounts show as they are,
		// in red.
		_text.text = (amount>0 ? "+" : string.Empty) + amount;
		_text.gameObject.SetActive(true);
		_baseColor = amount>0 ? Color.green : Color.red;
		
		_text.renderer.material.color = _baseColor;
		
		_displayTimer = kDisplayTime + kSolidTime;
	}
	
	void Update()
	{
		_displayTimer -= Time.deltaTime;
		if (_displayTimer <= 0)
		{
			_text.gameObject.SetActive(false);
			return;
		}
		if (_displayTimer < kSolidTime)
		{
			// Alpha equals the time left, so 0.25 seconds left gives an alpha of 0.25.
			_text.renderer.material.color = new Color(_baseColor.r, _baseColor.g, _baseColor.b, _displayTimer/kSolidTime);
		}
	}
}
