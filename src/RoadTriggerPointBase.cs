using UnityEngine;

/// <summary>
/// The base of the trigger points that the road holds.
/// </summary>
public class RoadTriggerPointBase : MonoBehaviour
{
}
