using System;
using GameDataEditor;
using UnityEngine;

// The start: plays Unity's part. It boots the stand-in engine, creates Main as the game's first
// scene does, runs some frames and prints the player's record as Main reads it.
public static class Program
{
    public static int Main()
    {
        EngineHost.Reset();
        global::Main main = global::Main.Sington();
        EngineHost.RunFrames(30);

        GDEUserDataData user = main.GetUserData();
        Console.WriteLine("money: " + user.money);
        Console.WriteLine("gold: " + user.gold);
        Console.WriteLine("current level: " + user.nowlevel);
        Console.WriteLine("current car: " + user.nowcar);
        return 0;
    }
}
