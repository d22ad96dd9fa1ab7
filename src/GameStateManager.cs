using UnityEngine;

/// <summary>
/// Holds the current game state and the UI root that the states' pages sit under.
/// </summary>
public class GameStateManager : SingletonNoMono<GameStateManager>
{
    public GameStateBase pCurrentGS;
    private Transform uiRoot;

    public Transform UIRoot
    {
        get
        {
            if (!uiRoot)
            {
                uiRoot = new GameObject("UIRoot").transform;
            }
            return uiRoot;
        }
    }

    /// <summary>
    /// Leaves the current state, hiding and dropping its pages, and enters a new one.
    /// </summary>
    public void ChangeGS<T>() where T : GameStateBase, new()
    {
        if (pCurrentGS != null)
        {
            pCurrentGS.Leave();
        }
        pCurrentGS = new T();
        pCurrentGS.Enter();
    }
}
