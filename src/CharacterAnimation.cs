using UnityEngine;

/// <summary>
/// A set of character animations: while enabled, it cross-fades the GameObject's Animation to Walk
/// while the joystick moves and to Idle while it is centred. The level scripts keep exactly one set
/// enabled at a time.
/// </summary>
public abstract class CharacterAnimationSet : MonoBehaviour {

	public AnimationClip Walk;
	public AnimationClip Idle;

	// Update is called once per frame
	void Update () {
		if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0) {
			GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
		} else {
			GetComponent<Animation>().CrossFade(Walk.name, 0.1f, PlayMode.StopAll);
		}
	}
}

/// <summary>
/// The empty-handed animation set.
/// </summary>
public class CharacterAnimation : CharacterAnimationSet {
}
