using UnityEngine;

public class AirStrike : MonoBehaviour
{
	public void StartAirStrikeAdd(int quantity) {
		SettingsGame.SetAirStrike(SettingsGame.GetAirStrike()+quantity);
		print("Air strikes: "+SettingsGame.GetAirStrike());
	}
}
