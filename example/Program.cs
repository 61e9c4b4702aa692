using System;
using System.Reflection;

// The start: builds the scene, prints the first screen, then plays one typed command a line.
public static class Program
{
    public static void Main()
    {
        var game = new Game();
        Console.Write(game.Changes());
        string line;
        while (!UnityEngine.EngineHost.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Console.Write(game.Command(line));
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException ? e.InnerException : e;
                Console.WriteLine("error: " + inner.GetType().Name + ": " + inner.Message);
            }
        }
    }
}
