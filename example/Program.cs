/*
 * Runs the sample game as a console loop: starts it, prints the active scene and its visible
 * texts, then runs one command per input line and prints again, until input ends or a command
 * returns false.
 */
using System;
using System.IO;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string savePath = Path.Combine(Directory.GetCurrentDirectory(), "save");
            // Stops one before the end so args[i + 1] always exists; a trailing --data with no
            // value is ignored, and with several the last one wins.
            for (int i = 0; i < args.Length - 1; i++)
            {
                if (args[i] == "--data")
                    savePath = Path.GetFullPath(args[i + 1]);
            }

            SampleGame.Start(savePath);
            Console.Write(SampleGame.Describe());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try
                {
                    if (!SampleGame.Command(line))
                        break;
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception.Message);
                }
                Console.Write(SampleGame.Describe());
            }
            // Exit code 1 if UnityHost recorded any error during the run, else 0.
            return UnityHost.errors.Count == 0 ? 0 : 1;
        }
    }
}
