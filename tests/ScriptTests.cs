using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the scripts as a scene holds them, runs frames and reads what the stand-ins printed.
/// </summary>
public class ScriptTests
{
    /// <summary>
    /// Expected output lines for the pages the buttons open, since Application.OpenURL prints
    /// "OpenURL " before the address.
    /// </summary>
    const string PhoneCase = "OpenURL https://shop.example/works/phone-case";
    const string Companion = "OpenURL https://store.example/apps/companion";
    const string Album = "OpenURL https://store.example/music/album/frequencies-vol-1";

    StringWriter output = new StringWriter();

    public ScriptTests ()
    {
        Console.SetOut(output);
        SceneManager.LoadScene("Test");
        PlayerPrefs.DeleteAll();
        // Drops the "LoadScene Test" line the load just printed, so Printed starts empty.
        output.GetStringBuilder().Clear();
    }

    string[] Printed ()
    {
        // Empty entries are removed, so the newline after the last WriteLine adds no blank
        // element, and a test with no output gets an empty array.
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    // Adds the script to a new object and sets the named inspector flags, as a scene would.
    static Component Build (Type script, params string[] flags)
    {
        GameObject gameObject = new GameObject(script.Name);
        // AddComponent<T> is generic, so it is closed over the runtime type here. The script is
        // not started until the next Engine.Run frame.
        Component component = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(gameObject, null);
        foreach (string flag in flags)
        {
            // Each flag must name a public field that accepts a bool; GetField returns null for
            // any other name, and SetValue then throws.
            script.GetField(flag).SetValue(component, true);
        }
        return component;
    }

    static void Press (Component component, string button)
    {
        // Calls a public parameterless method by name, so the data rows can list buttons as
        // strings.
        component.GetType().GetMethod(button).Invoke(component, null);
    }

    // A Manager_Unlock_Music with an object of its own in each GameObject field.
    static Manager_Unlock_Music Manager (string flag)
    {
        Manager_Unlock_Music manager = (Manager_Unlock_Music)Build(typeof(Manager_Unlock_Music), flag);
        // Every public GameObject field gets its own active object named after the field, so Start
        // has targets for whichever fields the flag selects, and Field can read them back.
        foreach (FieldInfo field in typeof(Manager_Unlock_Music).GetFields())
        {
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(manager, new GameObject(field.Name));
            }
        }
        return manager;
    }

    static GameObject Field (Manager_Unlock_Music manager, string name)
    {
        return (GameObject)typeof(Manager_Unlock_Music).GetField(name).GetValue(manager);
    }

    [Fact]
    public void MenuButtonsOpenTheirScenesAndPage ()
    {
        Manager_Navigation navigation = new GameObject("Menu").AddComponent<Manager_Navigation>();
        // One frame runs Start before any button is pressed.
        Engine.Run(0.1f);
        // The buttons are called on the script directly, not through Engine, so the first scene
        // load clearing the menu object does not stop the later calls.
        navigation.Button_C1();
        navigation.Button_C2();
        navigation.Button_C3();
        navigation.Button_C4();
        navigation.Button_C5();
        navigation.Button_C6();
        navigation.Button_C7();
        navigation.BackToMenu();
        navigation.Button_Buy_Music();
        navigation.Button_Unlock_Music();
        navigation.Quit();
        navigation.Button_PhoneCase();

        Assert.Equal(new[] { "LoadScene loading_c1", "LoadScene loading_c2", "LoadScene loading_c3",
            "LoadScene loading_c4", "LoadScene loading_c5", "LoadScene loading_c6", "LoadScene loading_c7",
            "LoadScene loading_backtomenu", "LoadScene Shop", "LoadScene unlock_music", "Quit", PhoneCase }, Printed());
    }

    /// <summary>
    /// Each row gives a loading screen type, the scene it is expected to open and the buttons it
    /// has, whose pages come from Page.
    /// </summary>
    public static TheoryData<Type, string, string[]> ChakraLoadingScreens = new TheoryData<Type, string, string[]>
    {
        { typeof(loading_c1), "Chakra1", new[] { "Button_PhoneCase", "Button_MeditationStation", "Button_Ad_Album_Vol_1" } },
        { typeof(loading_c2), "Chakra2", new[] { "Button_MeditationStation" } },
        { typeof(loading_c3), "Chakra3", new[] { "Button_PhoneCase", "Button_MeditationStation" } },
        { typeof(loading_c4), "Chakra4", new[] { "Button_MeditationStation" } },
        { typeof(loading_c5), "Chakra5", new[] { "Button_PhoneCase", "Button_MeditationStation" } },
        { typeof(loading_c6), "Chakra6", new[] { "Button_MeditationStation" } },
        { typeof(loading_c7), "Chakra7", new[] { "Button_PhoneCase", "Button_MeditationStation", "Button_Ad_Album_Vol_1" } },
    };

    static string Page (string button)
    {
        // Any button that is neither the phone case nor the meditation station maps to the album
        // page.
        return button == "Button_PhoneCase" ? PhoneCase : button == "Button_MeditationStation" ? Companion : Album;
    }

    [Theory, MemberData(nameof(ChakraLoadingScreens))]
    public void ChakraLoadingScreenShowsEachAdThenOpensItsScreen (Type screen, string chakra, string[] buttons)
    {
        // With only the interstitial flag, 29 frames must print only the video call, and the 30th
        // frame, at 3 s of game time, must print the scene load.
        Build(screen, "isShowingInter");
        Engine.Run(2.9f);
        Assert.Equal(new[] { "AdManager.ShowVideo" }, Printed());
        Engine.Run(0.1f);
        Assert.Equal(new[] { "AdManager.ShowVideo", "LoadScene " + chakra }, Printed());

        output.GetStringBuilder().Clear();
        // Only the text is cleared; the first screen's object went with its own scene load, so
        // only this new screen runs.
        Component loading = Build(screen, "isShowingBanner");
        Engine.Run(3f);
        Assert.Equal(new[] { "AdManager.ShowBanner", "LoadScene " + chakra }, Printed());

        foreach (string button in buttons)
        {
            // The buttons are pressed after the load, and the last printed line must be that
            // button's page.
            Press(loading, button);
            Assert.Equal(Page(button), Printed()[^1]);
        }

        // With ad removal stored no ad shows, and the screen still opens.
        output.GetStringBuilder().Clear();
        PlayerPrefs.SetInt("iap_Unlocked_RemoveAds", 1);
        // With the removal key at 1 and both flags set, the scene load must be the only output.
        Build(screen, "isShowingInter", "isShowingBanner");
        Engine.Run(3f);
        Assert.Equal(new[] { "LoadScene " + chakra }, Printed());
    }

    [Fact]
    public void BackToMenuShowsItsAdsEvenWithAdRemovalStored ()
    {
        PlayerPrefs.SetInt("iap_Unlocked_RemoveAds", 1);
        // The removal key is stored first, yet both ads must print within 29 frames, the video
        // before the banner.
        loading_backtomenu loading = (loading_backtomenu)Build(typeof(loading_backtomenu), "isShowingInter", "isShowingBanner");
        Engine.Run(2.9f);
        Assert.Equal(new[] { "AdManager.ShowVideo", "AdManager.ShowBanner" }, Printed());
        // The 30th frame loads Main_Menu, and the buttons called afterwards must still print their
        // pages.
        Engine.Run(0.1f);
        loading.Button_PhoneCase();
        loading.Button_MeditationStation();
        Assert.Equal(new[] { "AdManager.ShowVideo", "AdManager.ShowBanner", "LoadScene Main_Menu", PhoneCase, Companion }, Printed());
    }

    [Theory]
    [InlineData(typeof(loading_1_7), "PlayAll_1_7")]
    [InlineData(typeof(loading_7_1), "PlayAll_7_1")]
    [InlineData(typeof(loading_freq), "PlayAll_Freq")]
    [InlineData(typeof(loading_random), "PlayAll_Random")]
    public void PlayAllLoadingScreenOpensItsSceneAfterLoadTime (Type screen, string scene)
    {
        // With no flags set, these screens must print nothing for 29 frames and load their scene
        // on the 30th.
        Build(screen);
        Engine.Run(2.9f);
        Assert.Empty(Printed());
        Engine.Run(0.1f);
        Assert.Equal(new[] { "LoadScene " + scene }, Printed());
    }

    [Theory]
    [InlineData("isChakraScreen1", "MusicPlayer_C1_Vol1", "MusicPlayer_C1_Vol2")]
    [InlineData("isChakraScreen2", "MusicPlayer_C2_Vol1", "MusicPlayer_C2_Vol2")]
    [InlineData("isChakraScreen3", "MusicPlayer_C3_Vol1", "MusicPlayer_C3_Vol2")]
    [InlineData("isChakraScreen4", "MusicPlayer_C4_Vol1", "MusicPlayer_C4_Vol2")]
    [InlineData("isChakraScreen5", "MusicPlayer_Vol1", "MusicPlayer_Vol2")]
    [InlineData("isChakraScreen6", "MusicPlayer_Vol1", "MusicPlayer_Vol2")]
    [InlineData("isChakraScreen7", "MusicPlayer_Vol1", "MusicPlayer_Vol2")]
    [InlineData("isChakraScreen_Play_Random", "MusicPlayer_R_Vol1", "MusicPlayer_R_Vol2")]
    public void ScreenPlaysVol2OnlyWhenItIsBought (string flag, string vol1, string vol2)
    {
        Manager_Unlock_Music unpaid = Manager(flag);
        // Vol1 starts off and vol2 starts on, the opposite of the expected result, so the asserts
        // pass only if Start sets both.
        Field(unpaid, vol1).SetActive(false);
        Engine.Run(0.1f);
        Assert.True(Field(unpaid, vol1).activeSelf);
        Assert.False(Field(unpaid, vol2).activeSelf);

        PlayerPrefs.SetInt("iap_Unlocked_Music_vol2", 1);
        // With the purchase key stored, a fresh manager must turn vol1 off and vol2 on.
        Manager_Unlock_Music paid = Manager(flag);
        Engine.Run(0.1f);
        Assert.False(Field(paid, vol1).activeSelf);
        Assert.True(Field(paid, vol2).activeSelf);
    }

    [Theory]
    [InlineData("isChakraScreen1")]
    [InlineData("isChakraScreen2")]
    [InlineData("isChakraScreen3")]
    [InlineData("isChakraScreen4")]
    [InlineData("isChakraScreen5")]
    [InlineData("isChakraScreen6")]
    [InlineData("isChakraScreen7")]
    public void VisualsFollowTheirSettingsAndThePackNeedsItsPurchase (string flag)
    {
        // Selected but not bought: the pack keeps the state the scene gave it.
        PlayerPrefs.SetInt("Visual_Set_Default", 1);
        PlayerPrefs.SetInt("Visual_Set_Energy", 1);
        // Both visuals start off. Default coming on shows that Visual_Set_Default was read, and
        // Pack1 staying off shows that the Energy setting alone is not enough.
        Manager_Unlock_Music unbought = Manager(flag);
        Field(unbought, "Visual_default").SetActive(false);
        Field(unbought, "Visual_Pack1").SetActive(false);
        Engine.Run(0.1f);
        Assert.True(Field(unbought, "Visual_default").activeSelf);
        Assert.False(Field(unbought, "Visual_Pack1").activeSelf);

        PlayerPrefs.SetInt("iap_Unlocked_VisualPack1", 1);
        // Only the purchase key is added, and Pack1 must now come on under the same settings.
        Manager_Unlock_Music bought = Manager(flag);
        Field(bought, "Visual_Pack1").SetActive(false);
        Engine.Run(0.1f);
        Assert.True(Field(bought, "Visual_Pack1").activeSelf);

        // Bought but not selected, and the default visual unset: both go off.
        PlayerPrefs.SetInt("Visual_Set_Default", 0);
        PlayerPrefs.SetInt("Visual_Set_Energy", 0);
        // Every field of this manager starts active, so both asserts need Start to switch them
        // off.
        Manager_Unlock_Music unselected = Manager(flag);
        Engine.Run(0.1f);
        Assert.False(Field(unselected, "Visual_default").activeSelf);
        Assert.False(Field(unselected, "Visual_Pack1").activeSelf);
    }

    [Fact]
    public void RandomScreenLeavesTheVisualsAlone ()
    {
        PlayerPrefs.SetInt("iap_Unlocked_VisualPack1", 1);
        PlayerPrefs.SetInt("Visual_Set_Energy", 1);
        Manager_Unlock_Music manager = Manager("isChakraScreen_Play_Random");
        // Pack1 is bought and selected yet starts off and must stay off, and default must keep the
        // active state it was created with, so one frame on the random screen changes neither.
        Field(manager, "Visual_Pack1").SetActive(false);
        Engine.Run(0.1f);
        Assert.True(Field(manager, "Visual_default").activeSelf);
        Assert.False(Field(manager, "Visual_Pack1").activeSelf);
    }

    [Fact]
    public void UnlockMenuTurnsLabelsOnAsKeysAreStoredAndNeverOff ()
    {
        Manager_Unlock_Music menu = Manager("isUnlockMenu");
        GameObject[] labels = { menu.Text_c1_vol2_unlocked, menu.Text_c2_vol2_unlocked, menu.Text_c3_vol2_unlocked, menu.Text_c4_vol2_unlocked };
        foreach (GameObject label in labels)
        {
            // All four labels start off, and one frame with no keys stored must leave them off.
            label.SetActive(false);
        }
        Engine.Run(0.1f);
        for (int i = 0; i < labels.Length; i++)
        {
            Assert.False(labels[i].activeSelf);
            // Storing a chapter's key must turn its label on within one frame and leave the next
            // label off.
            PlayerPrefs.SetInt("Unlocked_Music_C" + (i + 1) + "_vol2", 1);
            Engine.Run(0.1f);
            Assert.True(labels[i].activeSelf);
            // The last label has no next one to check, hence the length test.
            Assert.True(i + 1 == labels.Length || !labels[i + 1].activeSelf);
            // Setting the key back to 0 must leave the label on.
            PlayerPrefs.SetInt("Unlocked_Music_C" + (i + 1) + "_vol2", 0);
            Engine.Run(0.1f);
            Assert.True(labels[i].activeSelf);
        }

        // The unlock buttons are checked only through the public flags they set, and they must
        // print nothing, since the output holds just the album page and the menu load.
        menu.Button_Unlock_C1_Vol2();
        menu.Button_Unlock_C2_Vol2();
        menu.Button_Unlock_C3_Vol2();
        menu.Button_Unlock_C4_Vol2();
        Assert.True(menu.isPlayingAd1 && menu.isPlayingAd2 && menu.isPlayingAd3 && menu.isPlayingAd4);
        menu.Button_Buy_Album_Vol_1();
        menu.Button_BacktoMenu();
        Assert.Equal(new[] { Album, "LoadScene Main_Menu" }, Printed());
    }

    [Fact]
    public void AdSpawnRemovesTheAdsThenPutsOneCopyAtTheSpawner ()
    {
        // A prefab lives outside the scene: it is built, then a scene is loaded over it.
        GameObject prefab = new GameObject("Banner");
        // The tagged prefab is built before the load, and the load removes it from the scene list,
        // so FindGameObjectsWithTag never returns it while Instantiate can still copy it.
        prefab.tag = "Admob";
        SceneManager.LoadScene("Ads");
        // Two ads already in the scene, for the button to remove.
        new GameObject("Old banner").tag = "Admob";
        new GameObject("Old video").tag = "Admob";
        AdmobSpawn spawner = new GameObject("Spawner").AddComponent<AdmobSpawn>();
        spawner.spawn_Admob = prefab;
        spawner.transform.position = new Vector3(1, 2, 3);
        // One frame starts the spawner before the button is pressed.
        Engine.Run(0.1f);

        spawner.Button_AdmobSpawn();
        // Destroy takes objects out at once, so the scene is empty right after the press. The copy
        // must not appear in the next 9 frames but must appear on the 10th, at the spawner's
        // position.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Admob"));
        Engine.Run(0.9f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Admob"));
        Engine.Run(0.1f);
        GameObject copy = Assert.Single(GameObject.FindGameObjectsWithTag("Admob"));
        Assert.Equal(new Vector3(1, 2, 3), copy.transform.position);

        // Pressed twice within one second, the button still leaves only one ad.
        spawner.Button_AdmobSpawn();
        // The second press comes 5 frames after the first, and after 15 more frames one tagged
        // object must be left.
        Engine.Run(0.5f);
        spawner.Button_AdmobSpawn();
        Engine.Run(1.5f);
        Assert.Single(GameObject.FindGameObjectsWithTag("Admob"));
    }

    [Theory]
    [InlineData(3f, 2.9f)]
    [InlineData(0f, 0.1f)]
    public void DecayRemovesItsObjectOnceDecayTimeHasPassed (float decayTime, float kept)
    {
        GameObject decaying = new GameObject("Decaying");
        decaying.tag = "Decay";
        decaying.AddComponent<DecayOverTime>().DecayTime = decayTime;
        // For a DecayTime of 3, the object survives 29 frames and is gone after the 30th. For 0,
        // it survives the first frame and is gone after the second.
        Engine.Run(kept);
        Assert.Single(GameObject.FindGameObjectsWithTag("Decay"));
        Engine.Run(0.1f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Decay"));
    }

    [Fact]
    public void VungleStartsOnceOnTheFirstFrameWithTheAppIds ()
    {
        new GameObject("Vungle").AddComponent<Manager_Vungle>();
        // No frame has run yet, so adding the component prints nothing. Three frames must then
        // print the init line exactly once, with the ids shown.
        Assert.Empty(Printed());
        Engine.Run(0.3f);
        Assert.Equal(new[] { "Vungle.init VUNGLE_ANDROID_APP_ID VUNGLE_IOS_APP_ID Test_Windows" }, Printed());
    }
}
