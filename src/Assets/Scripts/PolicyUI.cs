using UnityEngine;

public class PolicyUI : MonoBehaviour
{
	public string privacyPolicyUrl;

	public void PrivacyPolicyBtn()
	{
		Application.OpenURL(privacyPolicyUrl);
	}
}
