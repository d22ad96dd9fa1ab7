using UnityEngine;

/// <summary>
/// The level's shared values: the camera's follow and the spring pad's flight.
/// </summary>
public class GameData : SingletonNoMono<GameData>
{
    /// <summary>Where the camera eases to while the role flies.</summary>
    public Vector3 lerpCameraPos = new Vector3(0f, 4f, -6f);
    /// <summary>How long the last flight takes, in seconds.</summary>
    public float GotoTargetTime;

    public SmoothFollow smoothFollow
    {
        get { return Camera.main.GetComponent<SmoothFollow>(); }
    }
}
