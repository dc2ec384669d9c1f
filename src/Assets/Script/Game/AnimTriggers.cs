using UnityEngine;

// The enemy's animation triggers: on while it walks, off once it stands at its target.
public class AnimTriggers : MonoBehaviour {
}
