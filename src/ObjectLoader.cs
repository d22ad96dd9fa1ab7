/*
 * Loads a sprite from Resources by path; the result is null when nothing is there.
 */
using UnityEngine;

public static class ObjectLoader
{
    public static Sprite GetSpriteBySpriteHolder(string path)
    {
        return Resources.Load<Sprite>(path);
    }
}
