using System.Collections.Generic;

public class RandomLogic
{
    private static readonly System.Random random = new System.Random();

    /// <summary>
    /// count distinct values from min to max, both included, in random order.
    /// </summary>
    public int[] RandomArray(int min, int max, int count)
    {
        List<int> pool = new List<int>();
        for (int i = min; i <= max; i++)
        {
            pool.Add(i);
        }
        int[] result = new int[count];
        for (int i = 0; i < count; i++)
        {
            int pick = random.Next(pool.Count);
            result[i] = pool[pick];
            pool.RemoveAt(pick);
        }
        return result;
    }

    /// <summary>
    /// Whether a stored array is still usable: there, not empty, and with no value twice.
    /// </summary>
    public bool RandomArrayEffect(int[] array)
    {
        return array != null && array.Length > 0 && new HashSet<int>(array).Count == array.Length;
    }
}
