using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A stage of idle models that a camera renders into the texture that a RawImage shows.
/// </summary>
public class RenderIdleUnit
{
    public RenderTexture pTexture;
    /// <summary>The stage in the level, used by every unit made until one releases it.</summary>
    private static GameObject stage;

    public RenderIdleUnit(RawImage image)
    {
        pTexture = new RenderTexture();
        pTexture.name = "IdleTexture";
        image.texture = pTexture;
        if (!stage)
        {
            stage = new GameObject("IdleStage");
        }
    }

    /// <summary>
    /// The model of that id on the stage at the position, and its Animator; null for id 0 (none).
    /// </summary>
    public Animator AddIdle(int id, Vector3 position)
    {
        if (id == 0)
        {
            return null;
        }
        GameObject model = Object.Instantiate(Resources.Load<GameObject>("Model/" + id));
        model.name = "Model" + id;
        model.transform.SetParent(stage.transform);
        model.transform.localPosition = position;
        return model.GetComponent<Animator>();
    }

    /// <summary>
    /// Takes the models off and sets the stage at that height.
    /// </summary>
    public void ClearIdles(float height)
    {
        while (stage.transform.childCount > 0)
        {
            Object.Destroy(stage.transform.GetChild(0).gameObject);
        }
        stage.transform.localPosition = new Vector3(0f, height, 0f);
    }

    public void ReleaseSourse()
    {
        Object.Destroy(stage);
        Object.Destroy(pTexture);
    }
}
