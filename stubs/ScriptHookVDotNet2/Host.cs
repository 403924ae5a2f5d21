// Stand-in for the script host program: loads a script assembly, creates each Script in it and runs the game
// loop, taking typed lines from standard input (keys, wait, money, car, enter, exit, damage, break, status, quit).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using GTA;
using GTA.Math;

namespace ScriptHookVDotNet2
{
    /// <summary>
    /// Unlike the script host, which runs inside the game and reads the keyboard, this host drives
    /// its own loop from a stopwatch and typed lines. A typed key is raised as KeyDown on every
    /// script at once. IsKeyJustPressed then reports it until the next frame in which some script
    /// ticks.
    /// </summary>
    public class Host
    {
        readonly List<Script> scripts;
        readonly TextWriter output;
        readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        string screen = "";
        int busyUntil;

        public static void Main(string[] args)
        {
            new Host(Assembly.LoadFrom(args[0]), Console.Out).Run(Console.In);
        }

        // A new host starts a new world: the player on foot at the origin, with no money and no vehicles.
        public Host(Assembly assembly, TextWriter output)
        {
            this.output = output;
            UI.output = output.WriteLine;
            UI.frame.Clear();
            Game.Player = new Player();
            Game.GameTime = 0;
            Game.FrameCount = 0;
            Game.justPressed = Keys.None;
            World.vehicles.Clear();
            World.nextTick.Clear();

            scripts = assembly.GetTypes()
                .Where(type => type.IsSubclassOf(typeof(Script)) && !type.IsAbstract)
                .Select(type => (Script)Activator.CreateInstance(type))
                .ToList();
        }

        // Runs the game until the input ends or says quit, taking a line only after a frame where the scripts ticked,
        // so that each line's change is seen by a tick before the next line. The script's awaits
        // come back on this loop, as the game runs a script on one thread.
        public void Run(TextReader input)
        {
            BlockingCollection<string> lines = new BlockingCollection<string>();
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = input.ReadLine()) != null)
                {
                    lines.Add(line);
                }
                lines.CompleteAdding();
            });
            reader.IsBackground = true;
            reader.Start();

            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new GameContext(this));
            Stopwatch clock = Stopwatch.StartNew();
            int start = Game.GameTime;
            bool ticked = true;
            try
            {
                while (true)
                {
                    Game.GameTime = start + (int)clock.ElapsedMilliseconds;
                    if (ticked && Game.GameTime >= busyUntil)
                    {
                        string line;
                        if (lines.TryTake(out line))
                        {
                            if (line.Trim() == "quit")
                            {
                                break;
                            }
                            Type(line.Trim());
                        }
                        else if (lines.IsCompleted)
                        {
                            break;
                        }
                    }
                    ticked = Frame();
                    Thread.Sleep(1);
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        bool Frame()
        {
            Game.FrameCount++;

            List<Action> actions = World.nextTick.ToList();
            World.nextTick.Clear();
            foreach (Action action in actions)
            {
                action();
            }

            Action callback;
            while (posted.TryDequeue(out callback))
            {
                callback();
            }

            // A key and what is drawn last until a script has ticked.
            List<Script> due = scripts.Where(script => Game.GameTime >= script.nextTick).ToList();
            if (due.Count == 0)
            {
                return false;
            }
            foreach (Script script in due)
            {
                script.nextTick = Game.GameTime + script.Interval;
                script.RaiseTick();
            }
            Game.justPressed = Keys.None;

            string drawn = UI.frame.ToString();
            UI.frame.Clear();
            if (drawn != screen)
            {
                screen = drawn;
                output.WriteLine(screen == "" ? "--- screen: empty ---" : "--- screen ---");
                output.Write(screen);
            }
            return true;
        }

        /// <summary>
        /// The words wait, money, car, enter, exit, damage, break and status act on the world
        /// directly, as a player would in the game. Damage and break change the player's current
        /// vehicle.
        /// </summary>
        void Type(string line)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return;
            }

            Ped ped = Game.Player.Character;
            Keys key;
            switch (words[0])
            {
                case "wait":
                    busyUntil = Game.GameTime + int.Parse(words[1]);
                    break;
                case "money":
                    Game.Player.Money = int.Parse(words[1]);
                    break;
                case "car":
                    Vehicle car = World.CreateVehicle(VehicleHash.Oracle, ped.GetOffsetInWorldCoords(new Vector3(2f, 0f, 0f)));
                    car.IsPersistent = false;
                    ped.EnterVehicle(car);
                    break;
                case "enter":
                    Vehicle nearest = World.vehicles
                        .Where(vehicle => vehicle.LockStatus != VehicleLockStatus.Locked)
                        .OrderBy(vehicle => vehicle.Position.DistanceTo(ped.Position))
                        .FirstOrDefault();
                    if (nearest != null)
                    {
                        ped.EnterVehicle(nearest);
                    }
                    break;
                case "exit":
                    if (ped.IsInVehicle())
                    {
                        ped.LeaveVehicle();
                    }
                    break;
                case "damage":
                    ped.CurrentVehicle.Health = int.Parse(words[1]);
                    ped.CurrentVehicle.EngineHealth = float.Parse(words[2]);
                    break;
                case "break":
                    ped.CurrentVehicle.brokenDoors.Add((VehicleDoor)Enum.Parse(typeof(VehicleDoor), words[1]));
                    break;
                case "status":
                    Status();
                    break;
                default:
                    if (Enum.IsDefined(typeof(Keys), words[0]) && Enum.TryParse(words[0], out key))
                    {
                        Game.justPressed = key;
                        foreach (Script script in scripts)
                        {
                            script.RaiseKeyDown(new KeyEventArgs(key));
                        }
                    }
                    else
                    {
                        output.WriteLine("Unknown line: " + line);
                    }
                    break;
            }
        }

        void Status()
        {
            Ped ped = Game.Player.Character;
            output.WriteLine("Money: " + Game.Player.Money);
            output.WriteLine("Player at " + ped.Position + (ped.IsInVehicle() ? " in vehicle " + (World.vehicles.IndexOf(ped.CurrentVehicle) + 1) : " on foot"));
            for (int i = 0; i < World.vehicles.Count; i++)
            {
                Vehicle vehicle = World.vehicles[i];
                output.WriteLine("Vehicle " + (i + 1) + ": " + vehicle.Model + " at " + vehicle.Position
                    + ", health " + vehicle.Health + ", engine " + vehicle.EngineHealth
                    + ", broken doors: " + (vehicle.brokenDoors.Count == 0 ? "none" : string.Join(" ", vehicle.brokenDoors))
                    + ", " + vehicle.LockStatus + (vehicle.IsPersistent ? ", persistent" : "") + (vehicle.noLongerNeeded ? ", no longer needed" : ""));
            }
        }

        class GameContext : SynchronizationContext
        {
            readonly Host host;

            public GameContext(Host host)
            {
                this.host = host;
            }

            public override void Post(SendOrPostCallback callback, object state)
            {
                host.posted.Enqueue(() => callback(state));
            }
        }
    }
}
