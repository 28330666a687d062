/*
 * Button handlers that move between scenes. Each chakra button loads its own loading scene,
 * loading_c1 to loading_c7, and BackToMenu goes through loading_backtomenu. The music buttons load
 * the Shop or unlock_music scenes, Quit exits the application, and Button_PhoneCase opens an
 * external web page. Loading by name needs every named scene to be included in the build.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Manager_Navigation : MonoBehaviour 
{
	public void Button_C1 () 
	{
         SceneManager.LoadScene ("loading_c1");       
	}

	public void Button_C2 () 
	{
         SceneManager.LoadScene ("loading_c2");       
	}

	public void Button_C3 () 
	{
         SceneManager.LoadScene ("loading_c3");       
	}

    public void Button_C4 () 
	{
         SceneManager.LoadScene ("loading_c4");       
	}

    public void Button_C5 () 
	{
         SceneManager.LoadScene ("loading_c5");       
	}

	public void Button_C6 () 
	{
         SceneManager.LoadScene ("loading_c6");       
	}

    public void Button_C7 () 
	{
         SceneManager.LoadScene ("loading_c7");       
	}

    public void BackToMenu () 
    {   
        
         SceneManager.LoadScene  ("loading_backtomenu");           
    }

    public void Button_Buy_Music () 
    {   
        
         SceneManager.LoadScene  ("Shop");           
    }

    public void Button_Unlock_Music () 
    {   
        
         SceneManager.LoadScene  ("unlock_music");           
    }

	public void Quit () 
	{    
		// Application.Quit is ignored in the editor, so this only takes effect in a built player.
		Application.Quit ();   
	}

    public void Button_PhoneCase () 
    {    
		Application.OpenURL ("https://shop.example/works/phone-case");   
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
