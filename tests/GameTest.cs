using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts at the main menu with fresh settings; the objects that live across loads stay, as in Unity,
// and the statics that Unity keeps for the run are set back.
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Start();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Engine.quit = false;
		ExitGame.isExitPopup = false;
		GenerateEnemies.index = 0;
		SetStatic<GameOver>("isShowPopupAdd", true);
		Run("load Mainmenu", "wait 0.05");
	}

	protected static string Run(params string[] commands)
	{
		return Host.Run(commands);
	}

	protected static void SetStatic<T>(string field, object value)
	{
		typeof(T).GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
	}

	protected static object Get(object target, string field)
	{
		return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
