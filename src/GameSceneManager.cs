using UnityEngine;

/// <summary>
/// Pauses and resumes the level.
/// </summary>
public class GameSceneManager : SingletonNoMono<GameSceneManager>
{
    public void GameStop()
    {
        Time.timeScale = 0f;
    }

    public void GameContinue()
    {
        Time.timeScale = 1f;
    }
}
