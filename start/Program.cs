// The host (not the engine): plays the engine's role for the client. It registers the two scenes, loads scene 0,
// runs frames of 1/30 s paced to the clock and hands on the input read from standard input, one command a line.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using SollaRix.Client;
using SollaRix.Services;
using UnityEngine;

namespace SollaRix.Start
{
    /// <summary>
    /// Commands (one a frame, in order):
    /// tap X Y [FINGERS] | tapcell X Z | swipe X1 Y1 X2 Y2 | key KEYCODE down|up | click NAME-OR-PATH |
    /// submit NAME-OR-PATH TEXT | show NAME-OR-PATH | pause | resume | wait SECONDS | quit. Runs until quit, Ctrl+C or
    /// Application.Quit; the end of standard input stops nothing. --editor (or SOLLARIX_EDITOR=1) plays the main
    /// level with the editor's start behaviour; --character-test plays the character sandbox.
    /// </summary>
    public static class Program
    {
        private const float FrameTime = 1f / 30f;
        private static readonly char[] Separators = { ' ', '\t' };

        private static readonly BlockingCollection<string> s_Commands = new BlockingCollection<string>();
        private static volatile bool s_Stop;
        private static int s_WaitFrames;
        private static readonly Stopwatch s_Clock = new Stopwatch();
        /// <summary>The clock's milliseconds when the application was paused; -1 while it runs.</summary>
        private static long s_PausedAt = -1;

        public static int Main(string[] args)
        {
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                s_Stop = true;
            };

            new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null) s_Commands.Add(line);
            }) { IsBackground = true, Name = "Stdin" }.Start();

            Scenes.EditorStart = Array.IndexOf(args, "--editor") >= 0 || Environment.GetEnvironmentVariable("SOLLARIX_EDITOR") == "1";
            Scenes.Register();
            // The editor plays the main level as it is open in the editor, without the loading scene; --character-test
            // plays the character sandbox's scene.
            EngineHost.LoadScene(Array.IndexOf(args, "--character-test") >= 0 ? Scenes.CharacterTestSceneIndex : Scenes.EditorStart ? 1 : 0);

            s_Clock.Start();
            long frames = 0;
            while (!s_Stop && !EngineHost.QuitRequested)
            {
                string command;
                if (s_WaitFrames > 0) s_WaitFrames--;
                else if (s_Commands.TryTake(out command)) Execute(command.Trim());

                if (s_Stop) break;
                // A paused application runs no frames while the clock goes on.
                if (s_PausedAt < 0)
                {
                    EngineHost.RunFrame(FrameTime);
                    Scenes.LogOpenedScreens();
                }
                frames++;

                int ahead = (int)(frames * FrameTime * 1000 - s_Clock.ElapsedMilliseconds);
                if (ahead > 0) Thread.Sleep(ahead);
            }

            EngineHost.Quit();
            return 0;
        }

        /// <summary>One command from standard input, handed on as the engine would deliver it.</summary>
        private static void Execute(string command)
        {
            string[] words = command.Split(Separators, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;

            try
            {
                switch (words[0])
                {
                    case "tap":
                        EasyTouch.RaiseTap(new Vector2(Number(words[1]), Number(words[2])), words.Length > 3 ? (int)Number(words[3]) : 1);
                        break;
                    case "tapcell":
                        Vector2 point = Scenes.ScreenPoint(new IntVector2((int)Number(words[1]), (int)Number(words[2])).RealPosition());
                        Console.WriteLine("[host] cell " + words[1] + "," + words[2] + " is at " + Scenes.Point(point));
                        EasyTouch.RaiseTap(point);
                        break;
                    case "swipe":
                        EasyTouch.RaiseSwipe(new Vector2(Number(words[1]), Number(words[2])), new Vector2(Number(words[3]), Number(words[4])));
                        break;
                    case "key":
                        EngineHost.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true), words[2] == "down");
                        break;
                    case "click":
                        UICamera.Click(Scenes.Find(Rest(command, 1)));
                        break;
                    case "submit":
                        Scenes.Submit(Scenes.Find(words[1]), words.Length > 2 ? Rest(command, 2) : string.Empty);
                        break;
                    case "show":
                        Scenes.Show(Scenes.Find(Rest(command, 1)));
                        break;
                    case "pause":
                        if (s_PausedAt >= 0) break;
                        EngineHost.Pause(true);
                        s_PausedAt = s_Clock.ElapsedMilliseconds;
                        break;
                    case "resume":
                        if (s_PausedAt < 0) break;
                        // The real time since start-up moves by the pause, as on a device (game time by one long frame).
                        EngineHost.RunFrame((s_Clock.ElapsedMilliseconds - s_PausedAt) / 1000f);
                        s_PausedAt = -1;
                        EngineHost.Pause(false);
                        break;
                    case "wait":
                        s_WaitFrames = (int)Math.Ceiling(Number(words[1]) / FrameTime);
                        break;
                    case "quit":
                        s_Stop = true;
                        break;
                    default:
                        Console.Error.WriteLine("[host] unknown command: " + command);
                        break;
                }
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
            {
                Console.Error.WriteLine("[host] cannot do '" + command + "': " + e.Message);
            }
        }

        /// <summary>The command's text after its first count words (a name or a text may hold spaces).</summary>
        private static string Rest(string command, int count)
        {
            return command.Split(Separators, count + 1, StringSplitOptions.RemoveEmptyEntries)[count];
        }

        private static float Number(string text)
        {
            return float.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
