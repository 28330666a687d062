/*
 * Sets up a chakra screen or the unlock screen from values saved in PlayerPrefs. Inspector flags
 * pick which screen this instance serves. Start reads the purchase and visual-setting keys once
 * and toggles the matching music players and visual layers. Update, on the unlock menu only,
 * rereads per-chakra keys every frame and reveals their unlocked labels. The unlock buttons only
 * raise flags, and the other buttons leave the scene or open a web page. Every GameObject toggled
 * for a set flag must be assigned, or accessing it throws.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class Manager_Unlock_Music : MonoBehaviour 
{
    /// <summary>
    /// Set in the inspector on the unlock menu instance; it gates all of the per-frame polling in
    /// Update.
    /// </summary>
    public bool isUnlockMenu;

    /// <summary>
    /// Each flag selects one chakra screen's setup in Start; the blocks are independent ifs, so
    /// setting more than one flag runs every matching block in order.
    /// </summary>
    public bool isChakraScreen1;
    public bool isChakraScreen2;
    public bool isChakraScreen3;
    public bool isChakraScreen4;
    public bool isChakraScreen5;
    public bool isChakraScreen6;
    public bool isChakraScreen7;

    /// <summary>
    /// Selects the random-play screen, which swaps only the R music players and leaves both visual
    /// layers as the scene authored them.
    /// </summary>
    public bool isChakraScreen_Play_Random;

    /// <summary>
    /// Raised by the unlock buttons and not cleared anywhere in this class, so once true they stay
    /// true for the object's lifetime.
    /// </summary>
    public bool isPlayingAd1;
    public bool isPlayingAd2;
    public bool isPlayingAd3;
    public bool isPlayingAd4;

    /// <summary>
    /// Copies of the Unlocked_Music_Cn_vol2 keys, refreshed every frame by Update while
    /// isUnlockMenu is set; a value of 1 shows the matching label.
    /// </summary>
    public int unlocked_C1_Vol2;
    public int unlocked_C2_Vol2;
    public int unlocked_C3_Vol2;
    public int unlocked_C4_Vol2;
    public int unlocked_C5_Vol2;
    public int unlocked_C6_Vol2;
    public int unlocked_C7_Vol2;

    /// <summary>
    /// Read once in Start; a missing key gives 0, which is handled the same as not purchased.
    /// </summary>
    public int unlocked_iap_Vol2;
    public int unlocked_iap_VisualP1;
    /// <summary>
    /// Visual choices read in Start; only the values 0 and 1 cause a change, and any other number
    /// leaves the layer untouched.
    /// </summary>
    public int visual_set_Energy;
    public int visual_set_Default;

    /// <summary>
    /// Per-chakra music player pairs: Start activates exactly one of each pair when the purchase
    /// value is 0 or 1.
    /// </summary>
    public GameObject MusicPlayer_C1_Vol1;
    public GameObject MusicPlayer_C1_Vol2;

    public GameObject MusicPlayer_C2_Vol1;
    public GameObject MusicPlayer_C2_Vol2;

    public GameObject MusicPlayer_C3_Vol1;
    public GameObject MusicPlayer_C3_Vol2;

    public GameObject MusicPlayer_C4_Vol1;
    public GameObject MusicPlayer_C4_Vol2;

    public GameObject MusicPlayer_R_Vol1;
    public GameObject MusicPlayer_R_Vol2;

    /// <summary>
    /// Shared pair used by screens 5, 6 and 7 instead of per-chakra players, so those screens
    /// differ only in which flag is set.
    /// </summary>
    public GameObject MusicPlayer_Vol1;
    public GameObject MusicPlayer_Vol2;

    /// <summary>
    /// Visual layers toggled by every chakra screen block but not by the random-play block.
    /// </summary>
    public GameObject Visual_default;
    public GameObject Visual_Pack1;

    /// <summary>
    /// Unlocked labels for chakras 1 to 4; Update only ever activates them, so a label that is
    /// already showing stays on even if its key later returns to 0.
    /// </summary>
    public GameObject Text_c1_vol2_unlocked;
    public GameObject Text_c2_vol2_unlocked;
    public GameObject Text_c3_vol2_unlocked;
    public GameObject Text_c4_vol2_unlocked;

   

     public void Button_Buy_Album_Vol_1 () 
    {    
		Application.OpenURL ("https://store.example/music/album/frequencies-vol-1");   
	}


	/// <summary>
	/// Loads the menu scene directly, without the loading scene that Manager_Navigation.BackToMenu
	/// passes through.
	/// </summary>
	public void Button_BacktoMenu () 
    {
        SceneManager.LoadScene  ("Main_Menu");     
	}

    /// <summary>
    /// Only raises isPlayingAd1; nothing is written to PlayerPrefs here.
    /// </summary>
    public void Button_Unlock_C1_Vol2 () 
    {
        isPlayingAd1 = true;    
		   
	}
    public void Button_Unlock_C2_Vol2 () 
    {
        isPlayingAd2 = true;    
	}
    public void Button_Unlock_C3_Vol2 () 
    {
        isPlayingAd3 = true;    
	}
    public void Button_Unlock_C4_Vol2 () 
    {
        isPlayingAd4 = true; 
  }

	// Use this for initialization
	void Start () 
    {
        // Values are read once here, so a purchase or setting saved after Start takes effect only
        // when the scene loads again.
        unlocked_iap_Vol2 = PlayerPrefs.GetInt("iap_Unlocked_Music_vol2");
        unlocked_iap_VisualP1 = PlayerPrefs.GetInt("iap_Unlocked_VisualPack1");

        visual_set_Energy = PlayerPrefs.GetInt("Visual_Set_Energy");
        visual_set_Default = PlayerPrefs.GetInt("Visual_Set_Default");

        if (isChakraScreen1 == true)
        {
             // With a value of 1 the Vol2 player replaces Vol1, and with 0, including a missing
             // key, Vol1 shows. With any other value, neither player is touched.
             if (unlocked_iap_Vol2 == 1)
            {
                MusicPlayer_C1_Vol1.SetActive(false);
      
                MusicPlayer_C1_Vol2.SetActive(true);
       
            }
            if (unlocked_iap_Vol2 == 0)
            {
                 MusicPlayer_C1_Vol1.SetActive(true);
                 MusicPlayer_C1_Vol2.SetActive(false);


            }

            // Visual_default follows its key directly: a missing key reads 0 and hides it.
            if (visual_set_Default == 1)
            {
                 Visual_default.SetActive(true);                
            }

             if (visual_set_Default == 0)
            {
                 Visual_default.SetActive(false);                
            }

            // Visual_Pack1 turns on only when it is both bought and selected, and turns off
            // whenever Energy is 0. For example, Energy 1 with VisualPack1 0 matches neither test,
            // so the layer keeps its authored state.
            if (unlocked_iap_VisualP1 == 1 && visual_set_Energy == 1)
            {
                 Visual_Pack1.SetActive(true);  
                 
            }

            if (visual_set_Energy == 0)
            {
                  Visual_Pack1.SetActive(false);  
                 
            }

        }  

         if (isChakraScreen2 == true)
        {
             if (unlocked_iap_Vol2 == 1)
            {
                MusicPlayer_C2_Vol1.SetActive(false);
      
                MusicPlayer_C2_Vol2.SetActive(true);
       
            }
            if (unlocked_iap_Vol2 == 0)
            {
                 MusicPlayer_C2_Vol1.SetActive(true);
                 MusicPlayer_C2_Vol2.SetActive(false);
            }

            if (visual_set_Default == 1)
            {
                 Visual_default.SetActive(true);                
            }

             if (visual_set_Default == 0)
            {
                 Visual_default.SetActive(false);                
            }

            if (unlocked_iap_VisualP1 == 1 && visual_set_Energy == 1)
            {
                 Visual_Pack1.SetActive(true);  
                 
            }

            if (visual_set_Energy == 0)
            {
                  Visual_Pack1.SetActive(false);  
                 
            }

        } 

        if (isChakraScreen3 == true)
        {
             if (unlocked_iap_Vol2 == 1)
            {
                MusicPlayer_C3_Vol1.SetActive(false);
      
                MusicPlayer_C3_Vol2.SetActive(true);
       
            }
            if (unlocked_iap_Vol2 == 0)
            {
                 MusicPlayer_C3_Vol1.SetActive(true);
                 MusicPlayer_C3_Vol2.SetActive(false);
            }

             if (visual_set_Default == 1)
            {
                 Visual_default.SetActive(true);                
            }

             if (visual_set_Default == 0)
            {
                 Visual_default.SetActive(false);                
            }

            if (unlocked_iap_VisualP1 == 1 && visual_set_Energy == 1)
            {
                 Visual_Pack1.SetActive(true);  
                 
            }

            if (visual_set_Energy == 0)
            {
                  Visual_Pack1.SetActive(false);  
                 
            }

        }  

        if (isChakraScreen4 == true)
        {
             if (unlocked_iap_Vol2 == 1)
            {
                MusicPlayer_C4_Vol1.SetActive(false);
      
                MusicPlayer_C4_Vol2.SetActive(true);
       
            }
            if (unlocked_iap_Vol2 == 0)
            {
                 MusicPlayer_C4_Vol1.SetActive(true);
                 MusicPlayer_C4_Vol2.SetActive(false);
            }

             if (visual_set_Default == 1)
            {
                 Visual_default.SetActive(true);                
            }

             if (visual_set_Default == 0)
            {
                 Visual_default.SetActive(false);                
            }

            if (unlocked_iap_VisualP1 == 1 && visual_set_Energy == 1)
            {
                 Visual_Pack1.SetActive(true);  
                 
            }

            if (visual_set_Energy == 0)
            {
                  Visual_Pack1.SetActive(false);  
                 
            }
        }  

        // Screens 5 to 7 repeat the same logic on the shared MusicPlayer_Vol1/Vol2 pair, so with
        // several of these flags set the last block rewrites the same state.
        if (isChakraScreen5 == true)
        {
             if (unlocked_iap_Vol2 == 1)
            {
                MusicPlayer_Vol1.SetActive(false);
      
                MusicPlayer_Vol2.SetActive(true);
       
            }
            if (unlocked_iap_Vol2 == 0)
            {
                 MusicPlayer_Vol1.SetActive(true);
                 MusicPlayer_Vol2.SetActive(false);
            }

             if (visual_set_Default == 1)
            {
                 Visual_default.SetActive(true);                
            }

             if (visual_set_Default == 0)
            {
                 Visual_default.SetActive(false);                
            }

            if (unlocked_iap_VisualP1 == 1 && visual_set_Energy == 1)
            {
                 Visual_Pack1.SetActive(true);  
                 
            }

            if (visual_set_Energy == 0)
            {
                  Visual_Pack1.SetActive(false);  
                 
            }
        }  

        if (isChakraScreen6 == true)
        {
             if (unlocked_iap_Vol2 == 1)
            {
                MusicPlayer_Vol1.SetActive(false);
      
                MusicPlayer_Vol2.SetActive(true);
       
            }
            if (unlocked_iap_Vol2 == 0)
            {
                 MusicPlayer_Vol1.SetActive(true);
                 MusicPlayer_Vol2.SetActive(false);
            }

             if (visual_set_Default == 1)
            {
                 Visual_default.SetActive(true);                
            }

             if (visual_set_Default == 0)
            {
                 Visual_default.SetActive(false);                
            }

            if (unlocked_iap_VisualP1 == 1 && visual_set_Energy == 1)
            {
                 Visual_Pack1.SetActive(true);  
                 
            }

            if (visual_set_Energy == 0)
            {
                  Visual_Pack1.SetActive(false);  
                 
            }
        }  

        if (isChakraScreen7 == true)
        {
             if (unlocked_iap_Vol2 == 1)
            {
                MusicPlayer_Vol1.SetActive(false);
      
                MusicPlayer_Vol2.SetActive(true);
       
            }
            if (unlocked_iap_Vol2 == 0)
            {
                 MusicPlayer_Vol1.SetActive(true);
                 MusicPlayer_Vol2.SetActive(false);
            }

             if (visual_set_Default == 1)
            {
                 Visual_default.SetActive(true);                
            }

             if (visual_set_Default == 0)
            {
                 Visual_default.SetActive(false);                
            }

            if (unlocked_iap_VisualP1 == 1 && visual_set_Energy == 1)
            {
                 Visual_Pack1.SetActive(true);              
                 
            }

            if (visual_set_Energy == 0)
            {
                  Visual_Pack1.SetActive(false);               
            }
        }   

        // Random play swaps the R pair by the same 0/1 rule and skips the visual settings.
        if (isChakraScreen_Play_Random == true)
        {
             if (unlocked_iap_Vol2 == 1)
            {
                MusicPlayer_R_Vol1.SetActive(false);
      
                MusicPlayer_R_Vol2.SetActive(true);
       
            }
            if (unlocked_iap_Vol2 == 0)
            {
                 MusicPlayer_R_Vol1.SetActive(true);
                 MusicPlayer_R_Vol2.SetActive(false);
            }           
        }    
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Polling PlayerPrefs every frame lets a label appear on the next frame after its key is
        // saved as 1 while this screen is open.
        if (isUnlockMenu == true)
        {
             unlocked_C1_Vol2 = PlayerPrefs.GetInt("Unlocked_Music_C1_vol2");
             unlocked_C2_Vol2 = PlayerPrefs.GetInt("Unlocked_Music_C2_vol2");
             unlocked_C3_Vol2 = PlayerPrefs.GetInt("Unlocked_Music_C3_vol2");
             unlocked_C4_Vol2 = PlayerPrefs.GetInt("Unlocked_Music_C4_vol2"); 
             unlocked_C5_Vol2 = PlayerPrefs.GetInt("Unlocked_Music_C5_vol2"); 
             unlocked_C6_Vol2 = PlayerPrefs.GetInt("Unlocked_Music_C6_vol2");
             unlocked_C7_Vol2 = PlayerPrefs.GetInt("Unlocked_Music_C7_vol2");


            // Each label turns on only when its key equals exactly 1; no branch turns a label off.
            if (unlocked_C1_Vol2 == 1 )
            {
                Text_c1_vol2_unlocked.SetActive(true);
            } 
             
            if (unlocked_C2_Vol2 == 1 )
            {
                Text_c2_vol2_unlocked.SetActive(true);
            }            
            
             if (unlocked_C3_Vol2 == 1 )
            {
                Text_c3_vol2_unlocked.SetActive(true);
            }  

             if (unlocked_C4_Vol2 == 1 )
            {
                Text_c4_vol2_unlocked.SetActive(true);
            } 
        }  
	}
	void OnEnable (){
		if (isUnlockMenu == true)
		{
				
		}
	}
	void OnDisable (){
		if (isUnlockMenu == true)
		{
		
		}
	}
}
