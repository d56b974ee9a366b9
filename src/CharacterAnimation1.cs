using UnityEngine;

/// <summary>
/// The carrying animation set, enabled while the player holds a plant.
/// </summary>
public class CharacterAnimation1 : CharacterAnimationSet {
}
