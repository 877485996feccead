/*
 * Marker component; adding it forces a BoxCollider onto the same object.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class JumpObject : MonoBehaviour {	

}
