/*
 * Stacks description tag visuals upward from a start position under a parent transform, and can
 * restack, show, hide or destroy them together. AddTag puts each new tag in the next slot.
 * SetNewTagStartPosition reapplies the same slot layout from a new origin.
 */
using System.Collections.Generic;
using UnityEngine;

public class TagDescriptionHelper 
{
	private Vector3 _tagStartPosition;
	private Transform _parent;
	private List<DescriptionVisuals> _tags = new List<DescriptionVisuals>();
	
	public TagDescriptionHelper(Vector3 tagStartPosition, Transform parent)
	{
		_tagStartPosition = tagStartPosition;
		_parent = parent;
    }

    public void AddTag(string tag)
    {
		DescriptionVisuals tagVisuals = DescriptionManager.GetDescriptionTag(tag, _parent.gameObject);
		// A tag with no visuals adds nothing and takes no slot.
		if (tagVisuals==null)
		{
			return;
		}
		tagVisuals.transform.parent = _parent;
		SetupTagVisuals(tagVisuals, _tags.Count);
		_tags.Add(tagVisuals);
	}
	
	private void SetupTagVisuals(DescriptionVisuals tagVisuals, int index)
	{
		// Slot i sits i tag-heights above the start, with each step 5% taller than a tag. A tag of
		// world height 20 at index 2 lands 42 up, at a z offset of -200.
		float tagHeight = tagVisuals.transform.lossyScale.y * 1.05f; // Oh no! Hardcoding!
		Vector3 tagPosition = _tagStartPosition + new Vector3(0, tagHeight*index, -200);
		tagVisuals.transform.position = tagPosition;
	}
	
	public void Clear()
	{
		foreach(DescriptionVisuals t in _tags)
		{
			Object.Destroy(t.gameObject);
		}
		_tags.Clear();
	}
	
	public float GetHeightOfTags() 
	{
		if (_tags.Count==0)
		{
			return 0;
		}
		
		// Not sure all are the same size, but whatever. Oh no! Hardcoding!
		return _tags[0].transform.lossyScale.y*1.05f*_tags.Count; 
	}
	
	public void SetNewTagStartPosition(Vector3 tagStartPosition)
	{
		_tagStartPosition = tagStartPosition;
		for(int i=0;i<_tags.Count;++i)
		{
			SetupTagVisuals(_tags[i], i);
		}
	}
	
	public void Show()
	{
		foreach (DescriptionVisuals t in _tags)
		{
			t.Show();
		}
	}
	
	public void Hide()
	{
		foreach (DescriptionVisuals t in _tags)
		{
			t.Hide();
		}
	}
}
