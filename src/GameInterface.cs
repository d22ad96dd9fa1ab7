using UnityEngine;

/// <summary>
/// The start class that the engine calls: it keeps the instance and enters the first game state.
/// </summary>
public class GameInterface : MonoBehaviour
{
    public static GameInterface Instance;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        GameStateManager.Instance.ChangeGS<GSMain>();
    }
}
