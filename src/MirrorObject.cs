/*
 * Mirrors an object horizontally to match the look direction held in a RuntimeObjectData. That
 * data comes from the parent if the parent has one, otherwise from SetRunTimeObject. The component
 * also answers the SetLayer message by moving itself and all its descendants to a new layer.
 */
using UnityEngine;

public class MirrorObject : MonoBehaviour {
	public bool DebugMessage = false;
	private RuntimeObjectData runtimeObjectData = null;

	public void SetRunTimeObject( RuntimeObjectData pRuntimeObjectData ) {
		runtimeObjectData = pRuntimeObjectData;
	}

	void Start () {
		if( DebugMessage ) {
	        Util.DebugLog( "[Start] MirrorObject" ) ;
		}

		if( null == this.transform.parent ) {
        	return ;
        }
		
        // A parent's data replaces any data set through SetRunTimeObject. With no parent, Start
        // returns early and the set value is kept.
        RuntimeObjectData pParentData = this.transform.parent.gameObject.GetComponent<RuntimeObjectData>() ;
		if (pParentData != null) {
			runtimeObjectData = pParentData;
		}
		if (runtimeObjectData == null) {
			return;
		}

		if( DebugMessage ) {
	        Util.DebugLog( "]Start[ MirrorObject" ) ;
		}
	}


	// 마지막에 설장된 정보로 보여줘야 함. 
	void LateUpdate () {
		if ( null ==runtimeObjectData) {
			return;
		}

		// Only the sign of the x scale changes, so its size is kept: facing left turns x 2 into
		// -2, and facing any other way turns -2 back into 2.
		if (runtimeObjectData.lookDirection == LookDirections.eLeft) {
			if (this.transform.localScale.x > 0) {
				Vector3 vecTemp = this.transform.localScale;
				vecTemp.x *= -1.0f;
				this.transform.localScale = vecTemp;
			}
		} else {
			if (this.transform.localScale.x < 0) {
				Vector3 vecTemp = this.transform.localScale;
				vecTemp.x *= -1.0f;
				this.transform.localScale = vecTemp;
			}

		}
	}

    // 부모가 메시지를 보낸다. 
	void SetLayer( int newLayer ) {
        SetLayerRecursively( this.gameObject.transform, newLayer ) ;
	}
	
	// 모든 손주에게,
    void SetLayerRecursively( Transform obj, int newLayer )
    {
        if ( null == obj ) {
			return ;
		}
        
        obj.gameObject.layer = newLayer ;
        int nChildCount = obj.transform.GetChildCount () ;
        for( int i = 0; i < nChildCount ; ++i ) {
            Transform child = obj.transform.GetChild(i) ;
            child.gameObject.layer = newLayer ;
            
            SetLayerRecursively( child, newLayer ) ;
        }
    }

	void Release() {
		runtimeObjectData = null ;
	}


	void OnDestroy() {
		Release () ;
	}

	void OnApplicationQuit() {
		Release () ;
	}
}
