using UnityEngine;

public class ExitGame : MonoBehaviour
{
	public static bool isExitPopup = false;

	public GUIStyle btnYes;
	public GUIStyle btnNo;
	public Rect btnYes_R;
	public Rect btnNo_R;

	private float rx;
	private float ry;
	private float native_width = 800;
	private float native_height = 480;

	void OnEnable ()
	{
		isExitPopup = true;
	}

	void OnGUI ()
	{
		rx = Screen.width / native_width;
		ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

		if (GUI.Button(btnYes_R, string.Empty, btnYes))
		{
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
			Application.Quit();
		}
		if (GUI.Button(btnNo_R, string.Empty, btnNo))
		{
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
			isExitPopup = false;
			gameObject.SetActive(false);
		}
	}
}
