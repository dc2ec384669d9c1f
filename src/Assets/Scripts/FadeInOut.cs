using UnityEngine;

public class FadeInOut : MonoBehaviour
{
	public Texture2D fadeTexture;
	public float fadeTime = 1f;
	private float fadeTimer;

	public void FadeOut()
	{
		fadeTimer = fadeTime;
	}

	void OnGUI()
	{
		if (fadeTimer > 0)
		{
			fadeTimer -= Time.deltaTime;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
		}
	}
}
