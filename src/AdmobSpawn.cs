/*
 * Replaces any objects tagged Admob with a fresh spawn_Admob instance: a button call starts a
 * coroutine that destroys every tagged object, waits one second, then instantiates the prefab at
 * this object's position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class AdmobSpawn : MonoBehaviour 
{
    public GameObject spawn_Admob;
    public void Button_AdmobSpawn () 
    {    
        // Stopping earlier coroutines first keeps rapid presses from queuing more than one spawn.
        StopAllCoroutines();
        StartCoroutine(DestroyAdThenShowAd());            
    }

    IEnumerator DestroyAdThenShowAd()
    {  

        GameObject[] ads = GameObject.FindGameObjectsWithTag("Admob");
        foreach (GameObject ad in ads)
        {
            Destroy(ad);
        }

        yield return new WaitForSeconds(1f);   

        Instantiate(spawn_Admob,transform.position,Quaternion.identity);                
    }

    void Start () 
    {
		
	}
	
	// Update is called once per frame
	void Update () 
    {
		
	}
}
