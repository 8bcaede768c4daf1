// The Player: a console host that plays the Unity engine's part for the first scene.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        Console.WriteLine("Player");
        return 0;
    }
}
