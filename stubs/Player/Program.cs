// Stand-in for the Unity player (the host program): loads one scene of the game by name, builds its root
// objects from the game's classes listed in the scene table, and runs frames. No game behaviour lives here.
using System;
using System.Collections.Generic;

namespace Player
{
    public static class Program
    {
        /// <summary>The scene the game opens with when no scene is named.</summary>
        public const string FirstScene = "TitleScene";

        /// <summary>Scene name → the game's root classes of that scene (filled as scenes come into the build).</summary>
        public static readonly Dictionary<string, Type[]> Scenes = new Dictionary<string, Type[]>
        {
        };

        public static int Main(string[] args)
        {
            string scene = FirstScene;
            int frames = -1;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--frames" && i + 1 < args.Length) frames = int.Parse(args[++i]);
                else scene = args[i];
            }
            Type[] roots;
            if (!Scenes.TryGetValue(scene, out roots)) roots = Type.EmptyTypes;
            Console.WriteLine("scene " + scene + ": " + roots.Length + " root object(s)");
            int count = 0;
            while (frames < 0 ? Console.ReadLine() is string line && line.Trim() != "quit" : count < frames)
                count++;
            Console.WriteLine(count + " frame(s) run");
            return 0;
        }
    }
}
