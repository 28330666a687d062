/*
 * Holds the return-to-menu loading screen for LoadTime seconds, 3 by default, then loads
 * Main_Menu. Start launches that timer and, depending on the inspector flags, asks AdManager to
 * show a video and a banner. Unlike the chakra loaders, it checks no ad-removal purchase. The two
 * buttons open external pages.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class loading_backtomenu : MonoBehaviour 
{
     public bool isC1Loading;
     public bool isShowingInter;
     public bool isShowingBanner;

     public float LoadTime =3f;

    IEnumerator Start_Loading () 
    {    
        yield return new WaitForSeconds(LoadTime);        
        SceneManager.LoadScene ("Main_Menu");         
    }


    
	// Use this for initialization
	void Start () 
	{
        StartCoroutine(Start_Loading());      
		 
         

    if (isShowingInter == true)
        {
           
            AdManager.Instance.ShowVideo (); 
        }
        if (isShowingBanner == true)
        {
       
            AdManager.Instance.ShowBanner();      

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
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
