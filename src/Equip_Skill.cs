/*
 * Unity component that only stores a slot number; Start is empty.
 */
using UnityEngine;

public class Equip_Skill : MonoBehaviour {

    public int My_Num;
	void Start () {
	
	}
}
