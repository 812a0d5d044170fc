// The engine's part: plays the Unity player for the scripts of src/. It registers and builds
// the scenes, runs the frames and turns typed lines into clicks, keys, drags and contacts.
// Usage: dotnet run --project host -- [SAVEDIR]
using System;
using System.IO;
using UnityEngine;

static class Program
{
    static void Main(string[] args)
    {
        string saveDir = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "game-save");
        Host.Start(saveDir);
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null) Host.Command(line);
    }
}
