/*
 * Pins this object to a chosen corner, edge midpoint or center of the main camera's view, placed
 * 10 world units in front of the camera; it also runs in the editor, not only in play.
 */
using UnityEngine;
[ExecuteInEditMode]
public class MySetAnchor : MonoBehaviour
{
	/// <summary>
	/// Each value maps to a viewport point where (0,0) is bottom-left and (1,1) is top-right; for
	/// example, CenterRight is (1, 0.5).
	/// </summary>
	public enum MyAnchorPoint
	{
		LeftBottom,
		RightBottom,
		TopLeft,
		TopRight,
		CenterBottom,
		CenterTop,
		CenterLeft,
		CenterRight,
		Center
	}
	
	public MyAnchorPoint _MyAnchorPoint;
	
	void Start ()
	{
		SetAnchorMethod ();
	}
	
	/// <summary>
	/// Pressing R recomputes the position, for example after the screen or camera changes;
	/// otherwise the position is set only once, in Start.
	/// </summary>
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.R)) {
			SetAnchorMethod ();
		}
	}
	
	void SetAnchorMethod ()
	{
		if (_MyAnchorPoint == MyAnchorPoint.LeftBottom) {
			this.transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (0f, 0f, 10f));
		} else if (_MyAnchorPoint == MyAnchorPoint.RightBottom) {
			this.transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (1f, 0f, 10f));
		} else if (_MyAnchorPoint == MyAnchorPoint.TopLeft) {
			this.transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (0f, 1f, 10f));
		} else if (_MyAnchorPoint == MyAnchorPoint.TopRight) {
			this.transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (1f, 1f, 10f));
		} else if (_MyAnchorPoint == MyAnchorPoint.CenterBottom) {
			this.transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (0.5f, 0f, 10f));
		} else if (_MyAnchorPoint == MyAnchorPoint.CenterTop) {
			this.transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (0.5f, 1f, 10f));
		} else if (_MyAnchorPoint == MyAnchorPoint.CenterLeft) {
			this.transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (0f, 0.5f, 10f));
		} else if (_MyAnchorPoint == MyAnchorPoint.CenterRight) {
			this.transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (1f, 0.5f, 10f));
		} else if (_MyAnchorPoint == MyAnchorPoint.Center) {
			this.transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (0.5f, 0.5f, 10f));
		}
	}	
}
