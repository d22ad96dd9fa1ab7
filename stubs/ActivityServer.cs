// Stand-in for the activity server: it answers which activities run from the file ActivityServer.txt,
// on a later frame, as a server would.
using System;
using System.Collections.Generic;
using System.IO;

public static class ActivityServer
{
    public static string FilePath = Path.Combine(AppContext.BaseDirectory, "ActivityServer.txt");

    public static void Ask(Action<List<int>> answer)
    {
        Engine.Later(0f, null, () =>
        {
            List<int> running = new List<int>();
            foreach (string line in File.ReadAllLines(FilePath))
            {
                if (!line.StartsWith("#"))
                {
                    foreach (string part in line.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        running.Add(int.Parse(part));
                    }
                }
            }
            answer(running);
        });
    }
}
