using UnityEngine;

/// <summary>
/// Moves the role; GoPath takes it through points in a given time.
/// </summary>
public class AnimController : MonoBehaviour
{
    public bool isGotoTarget;
    private Vector3[] path;
    private Vector3 start;
    private float duration;
    private float elapsed;

    /// <summary>
    /// Moves the role through the points, each leg an equal share of the time.
    /// </summary>
    public void GoPath(Vector3[] path, float time)
    {
        this.path = path;
        start = transform.position;
        duration = time;
        elapsed = 0f;
        isGotoTarget = true;
    }

    void Update()
    {
        if (!isGotoTarget)
        {
            return;
        }
        elapsed += Time.deltaTime;
        if (elapsed >= duration || path.Length == 0)
        {
            if (path.Length > 0)
            {
                transform.position = path[path.Length - 1];
            }
            isGotoTarget = false;
            return;
        }
        float legs = elapsed / duration * path.Length;
        int leg = (int)legs;
        transform.position = Vector3.Lerp(leg == 0 ? start : path[leg - 1], path[leg], legs - leg);
    }
}
