// Stand-in for the few engine types the mods call; not the engine. The game sets deltaTime each frame.
namespace UnityEngine
{
    public class Object
    {
        public static implicit operator bool(Object _object) => !ReferenceEquals(_object, null);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object _message) => System.Console.WriteLine(_message);
    }
}
