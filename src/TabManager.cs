/*
 * Builds a row of tabs from a prefab chosen by orientation, keeps them centred on this object
 * every frame, and lets only one tab be active at a time. AddTab loads the prefab, parents the new
 * tab, subscribes to its activation event and rearranges the row. Update repeats the arrangement
 * so the tabs follow this object while it moves. ScootIn attaches a MoveGameObject that slides
 * this object to a fixed position set for its orientation.
 */
using UnityEngine;
using System.Collections.Generic;

public class TabManager : MonoBehaviour 
{
	/// <summary>
	/// Sets both which prefab new tabs are loaded from and the axis and sign used to place them.
	/// </summary>
	public TabManager.TabOrientation _orientation;
	private bool _scootedIn;
	
	public bool ScootedIn { get { return _scootedIn; } }
	
	private List<Tab> _tabs = new List<Tab>();
	
	public enum TabOrientation
	{
		Bottom,
		Right,
		Top,
		Left,		
	}

	public Tab AddTab(string tabName)
	{
		GameObject tabGameObject = Instantiate(GetTabPrefab()) as GameObject;
		tabGameObject.transform.parent = transform;
		Tab tabComponent = tabGameObject.GetComponent<Tab>();
		
		tabComponent.SetTabName(tabName);
		tabComponent.TabActivatedEvent += OnTabActivated;

		tabComponent.SetInactive();

		_tabs.Add(tabComponent);
		ArrangeTabs();
		
		return tabComponent;
	}
	
	void Update()
	{
		// Tab positions are set in world space from this object's position, so rearranging every
		// frame keeps the tabs attached while ScootIn moves it.
		ArrangeTabs();
	}
	
	private GameObject GetTabPrefab()
	{
		switch (_orientation)
		{
		case TabOrientation.Bottom:
			return Resources.Load("UI/BottomTab") as GameObject;
		case TabOrientation.Right:
			return Resources.Load("UI/RightTab") as GameObject;
		case TabOrientation.Top:
			return Resources.Load("UI/TopTab") as GameObject;
		case TabOrientation.Left:
			return Resources.Load("UI/LeftTab") as GameObject;
		}
		
		Debug.LogError("Bad orientation, can't create tab. Orientation: "+_orientation);
		return new GameObject();
	}
	
	private void ArrangeTabs()
	{
		if (_tabs.Count==0)
		{
			return;
		}
		
		int halfCount = _tabs.Count/2;
		// All tabs are spaced by the first tab's x scale.
		float tabWidth = _tabs[0].transform.localScale.x;
		
		bool isEven = _tabs.Count%2==0;
		
		for (int i=0;i<_tabs.Count;++i)
		{
			ArrangeTab(i, halfCount, tabWidth, isEven);
		}
	}
	
	/// <summary>
	/// Centres the row on this object. With 4 tabs of width 10, halfCount is 2 and the even shift
	/// of 5 gives -15, -5, 5 and 15. With 3 tabs, halfCount is 1 and the positions are -10, 0 and
	/// 10.
	/// </summary>
	private void ArrangeTab(int i, int halfCount, float tabWidth, bool isEven)
	{
		Tab t = _tabs[i];
		int whichSide = i-halfCount;
		float tabX = tabWidth*whichSide;
		
		if (isEven)
		{
			tabX += tabWidth/2;
		}
		
		PositionByOrientation(t, tabX, 0);
	}
	
	/// <summary>
	/// Left and Right swap the axes so the row runs vertically. Offset is added for Bottom and Left
	/// and subtracted for Top and Right.
	/// </summary>
	private void PositionByOrientation(Tab t, float ifBottomX, float ifBottomY)
	{
		switch (_orientation)
		{
		case TabOrientation.Bottom:
			t.transform.position = transform.position + new Vector3(ifBottomX, ifBottomY+t.Offset, 0);
			break;
		case TabOrientation.Right:
			t.transform.position = transform.position + new Vector3(ifBottomY-t.Offset, ifBottomX, 0);
			break;
		case TabOrientation.Top:
			t.transform.position = transform.position + new Vector3(ifBottomX, ifBottomY-t.Offset, 0);
			break;
		case TabOrientation.Left:
			t.transform.position = transform.position + new Vector3(ifBottomY+t.Offset, ifBottomX, 0);
			break;
		}
	}

	private void OnTabActivated(Tab activeTab)
	{
		foreach (Tab t in _tabs)
		{
			if (t != activeTab)
			{
				t.SetInactive();
			}
		}
	}
	
	public void ScootIn()
	{
		_scootedIn = true;
		
		// MoveGameObject builds its tween in Start, which runs after the fields below are set.
		MoveGameObject moveGameObjectComp = gameObject.AddComponent<MoveGameObject>();
		moveGameObjectComp._moveTime = 0.5f;
		switch (_orientation)
		{
		case TabOrientation.Left:
			moveGameObjectComp._finalPosition = new Vector3(-154, 5, transform.position.z);
			return;
		case TabOrientation.Right:
			moveGameObjectComp._finalPosition = new Vector3(164, 5, transform.position.z);
			return;
		case TabOrientation.Bottom:
			moveGameObjectComp._finalPosition = new Vector3(0, -95, transform.position.z);
			return;
		case TabOrientation.Top:
			moveGameObjectComp._finalPosition = new Vector3(0, 0, transform.position.z);
			return;
		}		
	}
}
