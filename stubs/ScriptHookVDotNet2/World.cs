// Stand-in for the game world that the script host exposes: the player, peds, vehicles and the screen's notices.
// A plain stand-in: vehicles stand where they are made, and nothing drives, crashes or cleans up by itself.
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using GTA.Math;

namespace GTA
{
    public enum VehicleHash : uint
    {
        Adder = 3078201489,
        Autarch = 3981782132,
        Blade = 3089165662,
        Buffalo = 3990165190,
        Bullet = 2598821281,
        Cheetah = 2983812512,
        Chino = 349605904,
        Comet2 = 3249425686,
        Fusilade = 499169875,
        Mesa = 914654722,
        Oracle = 1348744438,
        Penumbra = 3917501776,
        Sultan = 970598228
    }

    public enum VehicleDoor
    {
        FrontLeftDoor,
        FrontRightDoor,
        BackLeftDoor,
        BackRightDoor,
        Hood,
        Trunk
    }

    public enum VehicleLockStatus
    {
        Unlocked,
        Locked
    }

    public class Blip
    {
    }

    public abstract class Entity
    {
        public Vector3 Position { get; set; }

        // Degrees; at 0 the entity faces +Y.
        public float Heading { get; set; }

        public bool IsPersistent { get; set; }

        internal bool noLongerNeeded;

        public void MarkAsNoLongerNeeded()
        {
            noLongerNeeded = true;
        }

        // +X is to the entity's right, +Y ahead of it.
        public Vector3 GetOffsetInWorldCoords(Vector3 offset)
        {
            double angle = Heading * System.Math.PI / 180;
            float cos = (float)System.Math.Cos(angle);
            float sin = (float)System.Math.Sin(angle);

            return new Vector3(Position.X + offset.X * cos - offset.Y * sin, Position.Y + offset.X * sin + offset.Y * cos, Position.Z + offset.Z);
        }
    }

    public class Vehicle : Entity
    {
        public VehicleHash Model { get; }

        public int Health { get; set; } = 1000;

        public float EngineHealth { get; set; } = 1000;

        public VehicleLockStatus LockStatus { get; set; }

        internal readonly HashSet<VehicleDoor> brokenDoors = new HashSet<VehicleDoor>();

        internal Vehicle(VehicleHash model, Vector3 position)
        {
            Model = model;
            Position = position;
        }

        public bool IsDoorBroken(VehicleDoor door)
        {
            return brokenDoors.Contains(door);
        }

        public void Repair()
        {
            Health = 1000;
            EngineHealth = 1000;
            brokenDoors.Clear();
        }
    }

    public class Ped : Entity
    {
        public Vehicle CurrentVehicle { get; private set; }

        public bool IsInVehicle()
        {
            return CurrentVehicle != null;
        }

        internal void EnterVehicle(Vehicle vehicle)
        {
            CurrentVehicle = vehicle;
            Position = vehicle.Position;
        }

        // The ped steps out to the left of the vehicle.
        internal void LeaveVehicle()
        {
            Position = CurrentVehicle.GetOffsetInWorldCoords(new Vector3(-2f, 0f, 0f));
            CurrentVehicle = null;
        }
    }

    public class Player
    {
        public int Money { get; set; }

        public Ped Character { get; } = new Ped();
    }

    public static class Game
    {
        public static Player Player { get; internal set; } = new Player();

        // Milliseconds since the host started, and the number of frames it has run.
        public static int GameTime { get; internal set; }

        public static int FrameCount { get; internal set; }

        internal static Keys justPressed;

        // True during the one frame after the key was pressed.
        public static bool IsKeyJustPressed(Keys key)
        {
            return justPressed == key;
        }
    }

    public static class World
    {
        internal static readonly List<Vehicle> vehicles = new List<Vehicle>();
        internal static readonly List<Action> nextTick = new List<Action>();

        // A vehicle made by a script is kept by the game until the script lets it go.
        public static Vehicle CreateVehicle(VehicleHash model, Vector3 position)
        {
            Vehicle vehicle = new Vehicle(model, position);
            vehicle.IsPersistent = true;
            vehicles.Add(vehicle);
            return vehicle;
        }

        public static Vehicle[] GetAllVehicles()
        {
            return vehicles.ToArray();
        }

        internal static void NextTick(Action action)
        {
            nextTick.Add(action);
        }
    }

    public static class UI
    {
        internal static Action<string> output = Console.WriteLine;
        internal static readonly StringBuilder frame = new StringBuilder();

        public static void Notify(string text)
        {
            output("Notify: " + text);
        }

        public static void ShowSubtitle(string text)
        {
            output("Subtitle: " + text);
        }

        // What a menu or the phone draws this frame; the host prints the frame when it changes.
        public static void Draw(string text)
        {
            frame.AppendLine(text);
        }
    }
}
