using UnityEngine;
using System.Collections;

/// <summary>
/// Destroys its own GameObject once DecayTime seconds have passed since Start.
/// </summary>
public class DecayOverTime : MonoBehaviour 
{
    /// <summary>
    /// Seconds before removal; zero or less destroys on the next frame.
    /// </summary>
    public float DecayTime = 3f;
    IEnumerator StartObjectDestruction()
    {
        yield return new WaitForSeconds(DecayTime);
        Destroy(this.gameObject);
    }

    // Use this for initialization
    void Start () 
    {
        StartCoroutine(StartObjectDestruction());		
	}
	
	// Update is called once per frame
	void Update () 
    {
		
	}
}
