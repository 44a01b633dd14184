using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DandD_text_game.Tests
{
    // Console.ReadKey refuses redirected input, so the jobs that read keys run under a pseudo-terminal
    // (util-linux's script). The program started there is this test assembly: its Main calls the named
    // static method of a test class, which lays the state the test needs and calls the game's own code.
    static class Pty
    {
        public const string Up = "\x1b[A", Down = "\x1b[B", Right = "\x1b[C", Left = "\x1b[D", Enter = "\r", Esc = "\x1b";

        public static void Main(string[] args)
        {
            string[] name = args[0].Split('.');
            typeof(Pty).Assembly.GetType("DandD_text_game.Tests." + name[0]).GetMethod(name[1], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
            PrintState();
        }

        // Runs "Class.Method" of this assembly, or the built game itself when scenario is null. A step
        // that starts with ~ waits until that text is written; any other step is typed after a pause.
        public static (string Screen, int ExitCode) Run(string scenario, params string[] steps)
        {
            string dll = scenario == null ? typeof(Game).Assembly.Location : typeof(Pty).Assembly.Location;
            var psi = new ProcessStartInfo("script") { RedirectStandardInput = true, RedirectStandardOutput = true };
            foreach (string a in new[] { "-qec", $"stty rows 45 cols 85; exec dotnet {dll} {scenario}", "/dev/null" })
                psi.ArgumentList.Add(a);
            psi.Environment["TERM"] = "xterm";
            using var p = Process.Start(psi);
            var output = new StringBuilder();
            Stream stdout = p.StandardOutput.BaseStream;
            var reader = new Thread(() =>
            {
                var bytes = new byte[4096];
                var chars = new char[4096];
                Decoder utf8 = Encoding.UTF8.GetDecoder();
                int n;
                while ((n = stdout.Read(bytes, 0, bytes.Length)) > 0)
                    lock (output) output.Append(chars, 0, utf8.GetChars(bytes, 0, n, chars, 0));
            });
            reader.Start();
            try
            {
                int seen = 0;
                foreach (string step in steps)
                {
                    if (step.StartsWith("~"))
                    {
                        var until = DateTime.Now.AddSeconds(30);
                        while (Text(output).IndexOf(step.Substring(1), seen, StringComparison.Ordinal) < 0 && DateTime.Now < until && !p.HasExited)
                            Thread.Sleep(50);
                        int at = Text(output).IndexOf(step.Substring(1), seen, StringComparison.Ordinal);
                        Assert.True(at >= 0, "never shown: " + step.Substring(1) + "\n" + Text(output));
                        seen = at + 1;
                    }
                    else
                    {
                        Thread.Sleep(250);
                        p.StandardInput.Write(step);
                        p.StandardInput.Flush();
                    }
                }
                Assert.True(p.WaitForExit(30000), "still running:\n" + Text(output));
            }
            finally
            {
                if (!p.HasExited) p.Kill(true);
                reader.Join();
            }
            return (Text(output), p.ExitCode);
        }

        // What was written, without the terminal's control sequences.
        static string Text(StringBuilder output)
        {
            lock (output) return Regex.Replace(output.ToString(), @"\x1b(\[[0-9;?]*[A-Za-z]|[=>])", "");
        }

        public static void PrintState()
        {
            var row = Enumerable.Range(10, 6).Select(z => Game.array[10, Player.positiony, z]);
            var items = Enumerable.Range(0, Player.inventorynames.Count).Select(i => $"{Player.inventorynames[i]}:{Player.inventorystats[i]}:{Player.inventoryequiped[i]}");
            Console.WriteLine($"STATE x={Player.positionx} y={Player.positiony} z={Player.positionz} health={Player.health} maxhealth={Player.maxhealth} " +
                $"stamina={Player.stamina} wisdom={Player.wisdom} gold={Player.gold} potions={Player.healthPotionAmount},{Player.staminaPotionAmount} " +
                $"poisoned={Player.ispoisoned} attack={Player.attack} defense={Player.defense} traps={Player.trapsvisible} hidden={Player.hiddenroomsvisible} " +
                $"trippy={Game.trippy} levels={MainMenu.maxlevels} rooms={MainMenu.minrooms},{MainMenu.maxrooms} chances={Game.potionchance},{Game.enemychance} " +
                $"row={string.Join(",", row)} items={string.Join(",", items)} ");
        }

        // The value of one field of the last (or first) STATE line.
        public static string State(string screen, string field, bool first = false)
        {
            var lines = Regex.Matches(screen, @"STATE .*").Select(m => m.Value).ToList();
            Assert.NotEmpty(lines);
            return Regex.Match(first ? lines.First() : lines.Last(), $@"\b{field}=(\S*)").Groups[1].Value;
        }

        // Lays a row of tiles eastward from the player's start at x 10, z 10 on level y of a map that is
        // all wall, as the level is when Game.Main calls Play, with levels 0 to 2.
        public static void Lay(int selection, int y, params int[] row)
        {
            MainMenu.selection = selection;
            MainMenu.maxlevels = 4;
            Game.array = new int[MainMenu.xmax, MainMenu.maxlevels, MainMenu.zmax];
            for (int i = 0; i < row.Length; i++)
                Game.array[10, y, 10 + i] = row[i];
            Game.startpointx = Player.positionx = 10;
            Game.startpointz = Player.positionz = 10;
            Player.positiony = y;
        }

        // Starts play on the laid map as Game.Main does after making the level, then shows the state.
        public static void Play()
        {
            Player.Resetplayer();
            new Player().Play();
            PrintState();
        }

        // Runs code that reads whole lines in this process, with input fed in and the output returned.
        public static string Capture(string input, Action action)
        {
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            var output = new StringWriter();
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            try { action(); }
            finally { Console.SetIn(oldIn); Console.SetOut(oldOut); }
            return output.ToString();
        }
    }
}
