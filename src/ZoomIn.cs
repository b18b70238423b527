/*
 * When it wakes, moves this object away by one screen width or height in the chosen direction. It
 * then tweens the object back to where it was placed, over half a second with quadratic ease-out.
 */
using UnityEngine;

// Add this to any gameobject and it will zoom in from the left (or whatever you chose).
public class ZoomIn : MonoBehaviour 
{
	public enum Direction{Up, Down, Left, Right};
	
	public ZoomIn.Direction _direction;
	private Vector3Tweener _tweener;
	
	void Awake()
	{
		Vector3 finalPosition = transform.position;
		transform.position += GetOffset();
		_tweener = Tweener.Tween(transform.position, finalPosition, 0.5f, TweenAlgorithms.TweenType.EaseOutQuad);
	}
	
	private Vector3 GetOffset()
	{
		switch (_direction)
		{
			case Direction.Up:
				return new Vector3(0, Screen.height, 0);
			case Direction.Down:
				return new Vector3(0, -Screen.height, 0);
			case Direction.Left:
				return new Vector3(-Screen.width, 0, 0);
			case Direction.Right:
				return new Vector3(Screen.width, 0, 0);
		}
		
		return Vector3.zero;
	}
	
	void Update()
	{
		if (_tweener.IsRunning())
		{
			_tweener.Update();
			// Once the tween stops, the object stays where the last value put it.
			transform.position = _tweener.GetValue();
		}
	}
}
