// Stand-in for the game server: a console program on 127.0.0.1 (see README, "The game server stand-in").
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Console.WriteLine("game server stand-in: not yet listening");
    }
}
