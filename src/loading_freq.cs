using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Loading screen that waits LoadTime seconds, then opens the PlayAll_Freq scene.
/// </summary>
public class loading_freq : MonoBehaviour 
{
    public bool isC1Loading;
    public float LoadTime =3;

    IEnumerator Start_Loading () 
    {    
        yield return new WaitForSeconds(LoadTime);        
        SceneManager.LoadScene ("PlayAll_Freq");         
    }

	// Use this for initialization
	void Start () 
	{
        StartCoroutine(Start_Loading()); 
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
