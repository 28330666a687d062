/*
 * Waits LoadTime seconds, 3 by default, on this loading screen and then loads Chakra2. Start also
 * shows the inspector-selected video and banner ads through AdManager unless the ad-removal key is
 * nonzero. One button opens an external page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class loading_c2 : MonoBehaviour 
{
    public bool isC1Loading;
    public bool isShowingInter;
     public bool isShowingBanner;

    public float LoadTime =3;
    public int unlocked_iap_RemoveAds;    

    IEnumerator Start_Loading () 
    {    
        yield return new WaitForSeconds(LoadTime);        
        SceneManager.LoadScene ("Chakra2");         
    }
  
	// Use this for initialization
	void Start () 
	{
        // Starting the timer first means the scene change still happens if an ad call below
        // throws.
        StartCoroutine(Start_Loading());   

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
     public void Button_MeditationStation () 
    {    
		Application.OpenURL ("https://store.example/apps/companion");   
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
