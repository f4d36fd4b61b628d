/*
 * Holds a texture and a Vector2 offset; it is serializable and has no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class TextureGUI
{
	public Texture texture;
	public Vector2 offset;
}
