using UnityEngine;

/// <summary>
/// Holds two indexes that stay -1 until set from outside; nothing here reads them.
/// </summary>
public class GameTutorialSelectBTN : MonoBehaviour
{
    public int nStateIndex = -1;
    public int nReadyIndex = -1;
	// Use this for initialization
	void Start () 
    {

	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
