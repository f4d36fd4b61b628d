// Stand-in for Unity's textures, sound and camera (not Unity): nothing is drawn or heard; Engine
// records what is drawn and played, and the art is blank placeholders.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;

		// The rect in screen pixels, origin bottom-left.
		internal Rect ScreenRect
		{
			get { return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height); }
		}

		public bool HitTest(Vector3 screenPosition) { return ScreenRect.Contains(screenPosition); }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void Play() { if (clip) Engine.sounds.Add("Play " + clip.name); }
		public void PlayOneShot(AudioClip clip) { if (clip) Engine.sounds.Add("PlayOneShot " + clip.name); }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		// Pixels, origin bottom-left; z is the depth in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = (float)Math.Tan(fieldOfView * Math.PI / 360) * v.z;
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3((v.x / (f * aspect) + 1) / 2 * Screen.width, (v.y / f + 1) / 2 * Screen.height, v.z);
		}
	}
}
