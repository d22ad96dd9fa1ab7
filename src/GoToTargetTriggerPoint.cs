/*
 * When an object named "GetItemBox" enters, this trigger turns itself off, plays a sound and the
 * optional spring animation and effect, and sends the running role along a path built from its
 * children over time. Reset turns the cached trigger back on and rewinds the spring animation.
 */
using UnityEngine;

/// <summary>
/// 直接去用 Itween 位移角色 
/// </summary>
[ExecuteInEditMode]
public class GoToTargetTriggerPoint : RoadTriggerPointBase
{
    /// <summary>
    /// 路径
    /// </summary>
    public iTweenPath ipath;

    /// <summary>
    /// 时间
    /// </summary>
    public float time;

    public Animation springAnim;

    BoxCollider mTrigger;

    void Start()
    {
        // Cached for Reset; if Reset runs before Start, this is still null and that step is
        // skipped.
        mTrigger = transform.GetComponent<BoxCollider>();
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.name == "GetItemBox")
        {
            // Turning the collider off stops the trigger from firing again until Reset.
            this.transform.GetComponent<BoxCollider>().enabled = false;
            if (!SingletonNoMono<RoleService>.Instance.GetRunningRole().AnimController.isGotoTarget)
            {
                GameData.Instance.smoothFollow.LerpPos = GameData.Instance.lerpCameraPos;
                GameData.Instance.smoothFollow.CurTime = Time.time;
            }
            AudioManager.Instance.PlayAudio("item_tancuan", Camera.main.transform, false, false, EnumDataDef.AudioType.Sound);
            if (springAnim != null)
            {
                springAnim.Play();
                MonoSingleton<EffectManager>.Instance.PlayEffect(springAnim.transform, "40070", false, true);
            }
            // Waypoints follow child order; with no children the path is empty.
            Vector3[] path = new Vector3[transform.childCount];

            for (int i = 0; i < transform.childCount; i++)
            {
                path[i] = transform.GetChild(i).position;
            }

            SingletonNoMono<RoleService>.Instance.GetRunningRole().AnimController.GoPath(path, time);
            GameData.Instance.GotoTargetTime = time;
        }
    }

    public void Reset()
    {
        if (null != mTrigger)
        {
            mTrigger.enabled = true;
        }

        if (null != springAnim)
        {
            foreach(AnimationState state in springAnim)
            {
                state.time = 0f;
            }

            // Sample applies the time-zero pose before Stop, so the spring visibly returns to its
            // start.
            springAnim.Sample();
            springAnim.Stop();
        }
    }
}
