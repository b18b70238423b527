/*
 * Sets a TextMesh to a fixed string when the pointer enters, with no restore on exit.
 */
using UnityEngine;

public class ChangeTextOnMouseOver : MonoBehaviour
{
	public TextMesh _toChange;
	public string _newText = "Blah";
	
	void OnMouseEnter()
	{
		_toChange.text = _newText;
	}
}
