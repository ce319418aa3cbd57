using UnityEngine;

/// <summary>
/// Lane input of the wheelbarrow round; PlayerRunInput already serves phases one and two.
/// </summary>
public class PlayerWheelbarrowInput : PlayerRunInput {
}
