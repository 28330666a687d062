using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the engine's part of starting the app: builds each scene the scripts load and runs its frames.
/// </summary>
public class Example 
{
    static void Main () 
    {
        SceneManager.LoadScene ("Main_Menu");
        Manager_Navigation navigation = new GameObject ("Manager_Navigation").AddComponent<Manager_Navigation> ();
        new GameObject ("Manager_Vungle").AddComponent<Manager_Vungle> ();
        // One frame runs Start on both managers before the button is pressed.
        Engine.Run (0.1f);
        navigation.Button_C1 ();

        if (SceneManager.GetActiveScene ().name == "loading_c1")
        {
            loading_c1 loading = new GameObject ("loading_c1").AddComponent<loading_c1> ();
            // The flags are set as the scene's inspector would set them, and LoadTime seconds of
            // frames let the screen reach its own scene load.
            loading.isShowingInter = true;
            loading.isShowingBanner = true;
            Engine.Run (loading.LoadTime);
        }

        if (SceneManager.GetActiveScene ().name == "Chakra1")
        {
            Manager_Unlock_Music chakra = new GameObject ("Manager_Unlock_Music").AddComponent<Manager_Unlock_Music> ();
            chakra.isChakraScreen1 = true;
            chakra.MusicPlayer_C1_Vol1 = new GameObject ("MusicPlayer_C1_Vol1");
            chakra.MusicPlayer_C1_Vol2 = new GameObject ("MusicPlayer_C1_Vol2");
            chakra.Visual_default = new GameObject ("Visual_default");
            chakra.Visual_Pack1 = new GameObject ("Visual_Pack1");
            Engine.Run (0.1f);

            // These objects hold no scripts, so only Start on the manager, run in the frame above,
            // can have changed their active state.
            foreach (GameObject shown in new[] { chakra.MusicPlayer_C1_Vol1, chakra.MusicPlayer_C1_Vol2, chakra.Visual_default, chakra.Visual_Pack1 })
            {
                Console.WriteLine (shown.name + (shown.activeSelf ? " on" : " off"));
            }
        }
    }
}
