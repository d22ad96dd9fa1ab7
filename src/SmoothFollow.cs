using UnityEngine;

/// <summary>
/// The main camera's follow: from CurTime it eases to LerpPos, and back once GotoTargetTime has passed.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    public Vector3 LerpPos;
    public float CurTime = float.MinValue;
    public float speed = 5f;
    private Vector3 home;

    void Start()
    {
        home = transform.localPosition;
    }

    void LateUpdate()
    {
        bool away = Time.time - CurTime < GameData.Instance.GotoTargetTime;
        transform.localPosition = Vector3.Lerp(transform.localPosition, away ? LerpPos : home, Time.deltaTime * speed);
    }
}
