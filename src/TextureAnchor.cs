/*
 * Turns a named screen corner or the centre into a pixel offset from the current screen size.
 */
using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class TextureAnchor
{
	public Point anchorPoint;

	public Vector2 offset;

	[Serializable]
	public enum Point
	{
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		Center,
	}

	/// <summary>
	/// Reads Screen each call, so it must be called again after a resolution change. An unlisted
	/// point leaves the previous offset.
	/// </summary>
	public virtual void update()
	{
		if (anchorPoint == Point.TopLeft)
		{
			offset = new Vector2(0f, 0f);
		}
		else if (anchorPoint == Point.TopRight)
		{
			offset = new Vector2(Screen.width, 0f);
		}
		else if (anchorPoint == Point.BottomLeft)
		{
			offset = new Vector2(0f, Screen.height);
		}
		else if (anchorPoint == Point.BottomRight)
		{
			offset = new Vector2(Screen.width, Screen.height);
		}
		else if (anchorPoint == Point.Center)
		{
			// Uses integer division. A 1281 × 721 screen gives (640, 360).
			offset = new Vector2(Screen.width / 2, Screen.height / 2);
		}
	}

	public TextureAnchor()
	{
		anchorPoint = Point.TopLeft;
	}
}
