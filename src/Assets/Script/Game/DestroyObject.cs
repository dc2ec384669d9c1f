using UnityEngine;

public class DestroyObject : MonoBehaviour {

	public float destroyAfter;
	public bool auto;

	void Start()
	{
		if(auto)
		{
			Destroy(gameObject, destroyAfter);
		}
	}
}
