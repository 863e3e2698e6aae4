using System;
using System.IO;
using Xunit;

// The example and the stand-in's player loop are one program with one console: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
    // Starts the example on the level, types the commands and gives back what it printed.
    public static string[] Run(string level, params string[] commands)
    {
        var screen = new StringWriter();
        Console.SetIn(new StringReader(string.Join("\n", commands)));
        Console.SetOut(screen);
        Program.Main(new[] { level });
        return screen.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    public static void Shows(string[] screen, params string[] lines)
    {
        foreach (var line in lines)
            Assert.Contains(line, screen);
    }
}
