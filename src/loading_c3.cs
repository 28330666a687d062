/*
 * Loading screen for Chakra3: after LoadTime seconds, 3 unless changed in the inspector, the
 * coroutine loads that scene. Start also reads the ad-removal key and, when no removal is stored,
 * shows the video and/or banner ads that the inspector flags request. Two buttons open external
 * pages.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class loading_c3 : MonoBehaviour 
{
     public bool isC1Loading;
     public bool isShowingInter;
     public bool isShowingBanner;

     public float LoadTime =3f;

   
   
    public int unlocked_iap_RemoveAds;    

    IEnumerator Start_Loading () 
    {    
        yield return new WaitForSeconds(LoadTime);        
        SceneManager.LoadScene ("Chakra3");         
    }

    
	// Use this for initialization
	void Start () 
	{
        StartCoroutine(Start_Loading());      
		 
        unlocked_iap_RemoveAds = PlayerPrefs.GetInt("iap_Unlocked_RemoveAds");

         // A missing key reads as 0, so ads show until the purchase is saved.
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

	void Update () 
	{
	
	}
}
