/*
 * Initializes the Vungle SDK once when this object starts, passing three app identifier strings.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Manager_Vungle : MonoBehaviour 
{
	void Start () 
	  {
         Vungle.init("VUNGLE_ANDROID_APP_ID","VUNGLE_IOS_APP_ID","Test_Windows");
      }

	void Update () 
	{
	
	}
}
