// Stand-in for the script host's GTA.Native: the two natives the script calls, carried out on the stand-in world.

namespace GTA.Native
{
    public enum Hash
    {
        TASK_LEAVE_VEHICLE,
        SET_ENTITY_AS_MISSION_ENTITY
    }

    public class InputArgument
    {
        internal readonly object Value;

        InputArgument(object value)
        {
            Value = value;
        }

        public static implicit operator InputArgument(Entity value)
        {
            return new InputArgument(value);
        }

        public static implicit operator InputArgument(int value)
        {
            return new InputArgument(value);
        }

        public static implicit operator InputArgument(bool value)
        {
            return new InputArgument(value);
        }
    }

    public static class Function
    {
        public static void Call(Hash hash, params InputArgument[] arguments)
        {
            if (hash == Hash.TASK_LEAVE_VEHICLE)
            {
                Ped ped = (Ped)arguments[0].Value;
                Vehicle vehicle = (Vehicle)arguments[1].Value;

                // The ped is out of the vehicle one tick later, as a task takes time in the game.
                World.NextTick(() =>
                {
                    if (ped.CurrentVehicle == vehicle)
                    {
                        ped.LeaveVehicle();
                    }
                });
            }

            if (hash == Hash.SET_ENTITY_AS_MISSION_ENTITY)
            {
                ((Entity)arguments[0].Value).IsPersistent = (bool)arguments[1].Value;
            }
        }
    }
}
