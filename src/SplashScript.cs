/*
 * Shows a splash screen that waits briefly and then switches to the entry scene. Start picks one
 * of four background sprite names at random and stretches the background and the child sprite to
 * the screen size. FixedUpdate advances a counter, fades the child sprites in at the start, and
 * loads EntrySceneName once the counter passes 80. Load re-enables the component and hands the
 * level name to AsyncUtil.
 */
using UnityEngine;
using System;
using IceEngine.Utils;

[RequireComponent(typeof(AsyncLoader))]
public class SplashScript : MonoBehaviour
{
	public float WaitTime = 2.5f;
	public float HideTime = 1.0f;

	private string[] arr = new string[4]{"222.jpg", "333.jpg", "444.jpg","555.jpg"};
	private float loadTime;
	private bool loaded = false;

	private Transform logo;
	private Transform label;
	private Transform Num;
	private UILabel num;
	private Transform Sprite;
	private Vector3 originPosLogo;
	private Vector3 originPosLabel;

	private AsyncLoader loader;
	private float startTime;
	public UISprite bg;
	public string EntrySceneName;

	void Start(){
		Num = transform.Find ("Num");
		num = Num.GetComponent<UILabel> ();
		Sprite = transform.Find ("Sprite");
		// The integer Range excludes its upper bound, so the index falls between 0 and 3.
		bg.spriteName = arr [UnityEngine.Random.Range (0, arr.Length)];
		UISprite image = Sprite.GetComponentInChildren<UISprite> ();
		image.transform.localPosition = new Vector3 (640f, -320f, 0);
		bg.width = Screen.width;
		bg.height = Screen.height;
		image.width = Screen.width;
		image.height = Screen.height;
	}
	void FixedUpdate () {
		// With a fixed step of 0.02 s, each step adds 1, so the counter reaches 80 after about 1.6
		// s.
		this.loadTime += Time.fixedDeltaTime * 50;
		num.text = "Loading...";
		// The loaded flag makes sure LoadLevel runs only once, even though FixedUpdate keeps
		// running.
		if (!loaded && this.loadTime > 80) {
			loaded = true;
			Application.LoadLevel(EntrySceneName);

		}
		UISprite[] sprites = Sprite.GetComponentsInChildren<UISprite>();
		if (this.loadTime <= 5)
		{
			for (int i = 0; i < sprites.Length; i++)
			{	
				// Alpha rises from 0 to 1 as loadTime goes from 0 to 5; at 2.5 it is 0.5.
				sprites[i].alpha = this.loadTime / 5;
			}
		}
		else
		{
			for (int i = 0; i < sprites.Length; i++)
			{
				sprites[i].alpha = 1.0f;
			}
		}
	}
	public void Load(string level)
	{
		enabled = true;
		AsyncUtil.AsyncLoadLevel(level);
	}
}
