/*
 * After an optional delay, tweens this object from its position at Start to _finalPosition over
 * _moveTime with the chosen easing. It removes itself once the tween stops running.
 */
using UnityEngine;

public class MoveGameObject : MonoBehaviour
{
	public Vector3 _finalPosition;
	public TweenAlgorithms.TweenType _tweenType;
	
	private Vector3Tweener _positionTweener;
	
	public float _delay;
	private float _delayTimer;
	
	public float _moveTime = 2.0f;
	
	void Start()
	{
		// The tween is built in Start rather than Awake, so fields set just after AddComponent, as
		// ScootIn does, take effect.
		_positionTweener = Tweener.Tween(transform.position, _finalPosition, _moveTime, _tweenType);
	}
	
	void Update()
	{
		// Don't start moving right away use delay.
		if (_delayTimer < _delay)
		{
			_delayTimer += Time.deltaTime;
			if (_delayTimer >= _delay)
			{
				_positionTweener = Tweener.Tween(transform.position, _finalPosition, _moveTime, _tweenType);
			}
			return;
		}
		
		_positionTweener.Update();
		transform.position = _positionTweener.GetValue();
		
		if (!_positionTweener.IsRunning())
		{
			Destroy(this);
		}
	}
}
