/*
 * Draws a health bar above an enemy tank only on frames when a camera is about to render it.
 * OnWillRenderObject sets the flag, Update clears it, and OnGUI reads it.
 */
using UnityEngine;

[System.Serializable]
public class Blood : MonoBehaviour
{
	public Texture2D blood_red;
	public Texture2D blood_black;
	
	private Camera cmr;
	private bool bWillRender = false;
	private Vector2 bloodSize;
	
	public EnemyTank eyTank;
	public virtual void Start ()
	{
		cmr = Camera.main;
		float w = Screen.width / 800.0f;
		float h = Screen.height / 480.0f;
		// Sizes scale from an 800x480 layout: a 200-pixel-wide texture on a 1600-pixel-wide screen
		// gives 40 × 2 = 80 pixels, using integer division by 5.
		bloodSize = new Vector2(((blood_red.width / 5)) *w, (blood_red.height / 4) * h);
	}

	public virtual void Update ()
	{
		bWillRender = false;
	}

	public virtual void OnGUI ()
	{
		if (bWillRender) {
			Vector3 v = new Vector3(transform.position.x, transform.position.y+ eyTank.npcHeight, transform.position.z);
			v = cmr.WorldToScreenPoint(v);
			v = new Vector3(v.x,Screen.height - v.y,v.z);
			// The red width is proportional to life: at 30 of 100 life, an 80-pixel bar fills 24
			// pixels of red over the black background.
			int bloodValue = (int)((bloodSize.x * eyTank.enemyTank.lifeValue) / eyTank.enemyTank.fullLifeValue);
			GUI.DrawTexture (new Rect (v.x - bloodSize.x / 2, v.y - bloodSize.y, bloodSize.x, bloodSize.y), blood_black);
			GUI.DrawTexture (new Rect (v.x - bloodSize.x / 2, v.y - bloodSize.y, bloodValue, bloodSize.y), blood_red);
		}
	}

	public virtual void OnWillRenderObject ()
	{
		bWillRender = true;
	}

	// Required by UnityScript converter
	public virtual void Main ()
	{
	}

}
