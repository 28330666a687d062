/*
 * Waits LoadTime seconds, 3 by default, on this loading screen and then loads Chakra7. Start runs
 * the timer coroutine and, when the ad-removal key holds 0, shows the video and banner ads that
 * the inspector flags enable through AdManager. Three buttons open external pages.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class loading_c7 : MonoBehaviour 
{
     public bool isC1Loading;
     public bool isShowingInter;
     public bool isShowingBanner;

     public float LoadTime =3f;

    
    public int unlocked_iap_RemoveAds;    

    IEnumerator Start_Loading () 
    {    
        yield return new WaitForSeconds(LoadTime);        
        SceneManager.LoadScene ("Chakra7");         
    }

	void Start () 
	{
        StartCoroutine(Start_Loading());      
		 
        // The key is read only once, so a purchase saved during the wait does not cancel ads
        // already requested.
        unlocked_iap_RemoveAds = PlayerPrefs.GetInt("iap_Unlocked_RemoveAds");

         if (unlocked_iap_RemoveAds == 0)
        {

        if (isShowingInter == true)
        {
           
            AdManager.Instance.ShowVideo (); 
        }
        if (isShowingBanner == true)
        {
       
            AdManager.Instance.ShowBanner();      

        }
        }
	}
    public void Button_PhoneCase () 
    {    
		Application.OpenURL ("https://shop.example/works/phone-case");   
	}

     public void Button_MeditationStation () 
    {    
		Application.OpenURL ("https://store.example/apps/companion");   
	}
     public void Button_Ad_Album_Vol_1() 
    {    
		Application.OpenURL ("https://store.example/music/album/frequencies-vol-1");   
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
