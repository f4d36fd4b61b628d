/*
 * Reads the stick from a touch inside jsBgRect (GUI coordinates, origin top-left): position is the
 * touch's offset from the rect's centre over half its size, each axis in [-1, 1], y up; zero when no
 * touch lies inside.
 */
using UnityEngine;

[System.Serializable]
public class Joystick : MonoBehaviour
{
	public Rect jsBgRect;
	public Vector2 position;

	public virtual void Update ()
	{
		position = Vector2.zero;
		for (int i = 0; i < Input.touchCount; i++) {
			Vector2 touch = Input.GetTouch (i).position;
			Vector2 guiPoint = new Vector2 (touch.x, Screen.height - touch.y);
			if (jsBgRect.Contains (guiPoint)) {
				float halfWidth = jsBgRect.width / 2;
				float halfHeight = jsBgRect.height / 2;
				position.x = Mathf.Clamp ((guiPoint.x - jsBgRect.x - halfWidth) / halfWidth, -1, 1);
				position.y = Mathf.Clamp ((jsBgRect.y + halfHeight - guiPoint.y) / halfHeight, -1, 1);
				return;
			}
		}
	}
}
