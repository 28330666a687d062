// Stand-in for the Unity engine's scene loading: the active scene is only a name, and loading one
// ends the objects of the scene before it, with their coroutines.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;

        public static void LoadScene (string sceneName)
        {
            Console.WriteLine("LoadScene " + sceneName);
            Engine.objects.Clear();
            Engine.routines.Clear();
            active.name = sceneName;
        }

        public static Scene GetActiveScene ()
        {
            return active;
        }
    }
}
