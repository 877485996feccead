/*
 * Holds references to a dungeon-select object and a main menu, plus mode and panel enums; Start
 * and Update do nothing.
 */
using UnityEngine;
using System;

public class GUIDungeonSelect : MonoBehaviour {

    public GameObject m_objDungeonSelect = null;
    public GameObject m_objMainMenu = null;

    public enum eMode
    {
        Single,
        Multi
    }


    public enum ePANELTYPE
    {
        None,
        MainMenu,
        DungeonList,
        WaitRoom
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
