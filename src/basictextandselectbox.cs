using UnityEngine;

/// <summary>
/// A trainer entry on the training panel; TrainPanelHandler only holds references to it.
/// </summary>
public class basictextandselectbox : MonoBehaviour {
}
