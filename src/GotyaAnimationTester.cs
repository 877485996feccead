/*
 * Plays a two-part animation preview. ClickPlayAnimation clears any earlier run, spawns GotyaMesh
 * under LInkMesh, copies one clip from each animation prefab onto it, and starts the first clip
 * together with GotyaEffect01. Update then acts as a step machine: Step 1 waits for clip one to
 * stop, then plays clip two and spawns GotyaEffect02. Step 2 waits for clip two to stop and
 * destroys everything. Step 0 means idle.
 */
using UnityEngine;

public class GotyaAnimationTester : MonoBehaviour {
    
    public GameObject LInkMesh;

    public GameObject GotyaMesh;
    public GameObject GotyaAnimation01;
    public GameObject GotyaAnimation02;

    public GameObject GotyaEffect01;
    public GameObject GotyaEffect02;
    
    public int Step;   
    public GameObject ActiveGotyaObject = null;
    public GameObject ActiveGotyaEffect01 = null;
    public GameObject ActiveGotyaEffect02 = null;

    
    public string PlayAniName01 = string.Empty;
    public string PlayAniName02 = string.Empty;

	// Use this for initialization
	void Start ()
    {
	
	}
	
    /// <summary>
    /// Walks the states of the object's Animation component and returns the clip of the first one
    /// whose upper-cased name lacks "TAKE". For states "Take 001" and "Attack", it returns Attack's
    /// clip. It returns null if every name contains TAKE or there are no states.
    /// </summary>
    AnimationClip LoadAnimation( GameObject pObject )
    {
        AnimationClip pAniClip = null;
        foreach (AnimationState state in pObject.animation) 
        {
		    string Name;
		    Name = state.name;
            Name = state.name.ToUpper();
            if( Name.IndexOf( "TAKE" ) == -1 )
            {
            	pAniClip = state.clip;
            	break;                    		
            }
	    }
        return pAniClip;
    }
    void ClickPlayAnimation()
    {
        // The cleanup runs before the prefab check, so a click with missing prefabs still removes
        // the previous run.
        if( ActiveGotyaObject != null )
        {
            Destroy( ActiveGotyaObject );
        }
        if( ActiveGotyaEffect01 != null )
        {
            Destroy( ActiveGotyaEffect01 );
        }
        ActiveGotyaEffect01 = null;

        if( ActiveGotyaEffect02 != null )
        {
            Destroy( ActiveGotyaEffect02 );
        }
        ActiveGotyaEffect02 = null;

        if( GotyaMesh == null || GotyaAnimation01 == null || GotyaAnimation02 == null || LInkMesh == null )
        {
            Debug.LogError( "Data is null!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" );
            return;
        }

        PlayAniName01 = string.Empty;
        PlayAniName02 = string.Empty;

       
        // The spawn is reparented and given a reset local transform so it sits at LInkMesh's
        // origin with unit scale.
        ActiveGotyaObject = (GameObject)Instantiate( GotyaMesh , Vector3.zero, Quaternion.identity );
        if( ActiveGotyaObject != null && LInkMesh != null )
        {
            ActiveGotyaObject.transform.parent = LInkMesh.transform;
            ActiveGotyaObject.transform.localPosition = Vector3.zero;
            ActiveGotyaObject.transform.localScale = Vector3.one;
            ActiveGotyaObject.transform.localRotation = Quaternion.identity;
            
            // The spawned hierarchy takes LInkMesh's layer.
            Util.ModifyChildLayer( ActiveGotyaObject , LInkMesh.layer );

            AnimationClip pAniClip01 = LoadAnimation( GotyaAnimation01 );
            AnimationClip pAniClip02 = LoadAnimation( GotyaAnimation02 );
            // Leaving here skips Step = 1, so Update never plays the clips on this spawn.
            if( pAniClip01 == null || pAniClip02 == null )
            {
		        Debug.LogError("Animation is NULL");
		        return;
            }            
            // The clip names are the keys used by AddClip, Play and IsPlaying.
            PlayAniName01 = pAniClip01.name;
            PlayAniName02 = pAniClip02.name;

            ActiveGotyaObject.animation.AddClip( pAniClip01 , PlayAniName01);
            ActiveGotyaObject.animation.AddClip( pAniClip02 , PlayAniName02);
            ActiveGotyaObject.animation.Play( PlayAniName01 );
            
            
            if( GotyaEffect01 != null )
            {
                ActiveGotyaEffect01 = (GameObject)Instantiate( GotyaEffect01 , Vector3.zero, Quaternion.identity );
                if( ActiveGotyaEffect01 != null && LInkMesh != null )
                {
                    ActiveGotyaEffect01.transform.parent = LInkMesh.transform;
                    ActiveGotyaEffect01.transform.localPosition = Vector3.zero;
                    ActiveGotyaEffect01.transform.localScale = Vector3.one;
                    ActiveGotyaEffect01.transform.localRotation = Quaternion.identity;

                    // The EffectPackage flag is set only when the effect carries that component.
                    EffectPackage pPackage = ActiveGotyaEffect01.GetComponent<EffectPackage>();
                    if( pPackage != null )
                    {
                        pPackage.bParentSameLayer = true;
                    }
                    Util.ModifyChildLayer( ActiveGotyaEffect01 , LInkMesh.layer );
                }
            }
            // Update drives the rest of the sequence from this point.
            Step =1;
        }
    }
    
    
	// Update is called once per frame
	void Update () 
    {
        if( ActiveGotyaObject != null )
        {
            if( Step == 1 )
            {
                // IsPlaying turns false once the clip stops, and the first Update after that moves
                // on to clip two.
                if( ! ActiveGotyaObject.animation.IsPlaying( PlayAniName01 ) )
                {   
                    ActiveGotyaObject.animation.Play( PlayAniName02 );
                    if( GotyaEffect02 != null )
                    {
                        ActiveGotyaEffect02 = (GameObject)Instantiate( GotyaEffect02 , Vector3.zero, Quaternion.identity );
                        if( ActiveGotyaEffect02 != null && LInkMesh != null )
                        {
                            ActiveGotyaEffect02.transform.parent = LInkMesh.transform;
                            ActiveGotyaEffect02.transform.localPosition = Vector3.zero;
                            ActiveGotyaEffect02.transform.localScale = Vector3.one;
                            ActiveGotyaEffect02.transform.localRotation = Quaternion.identity;

                            EffectPackage pPackage = ActiveGotyaEffect02.GetComponent<EffectPackage>();
                            if( pPackage != null )
                            {
                                pPackage.bParentSameLayer = true;
                            }
                            Util.ModifyChildLayer( ActiveGotyaEffect02 , LInkMesh.layer );
                        }
                    }
                    // Changing the step keeps clip two and effect two from being started again on
                    // later frames.
                    Step = 2;                   
                }
            }
            else if( Step == 2 )
            {
                if( ! ActiveGotyaObject.animation.IsPlaying( PlayAniName02 ) )
                {
                    // Both effects and the mesh are destroyed, and the references are nulled so
                    // Update's outer check skips until the next click.
                    if( ActiveGotyaEffect01 != null )
                    {
                        Destroy( ActiveGotyaEffect01 );
                    }
                    ActiveGotyaEffect01 = null;

                    if( ActiveGotyaEffect02 != null )
                    {
                        Destroy( ActiveGotyaEffect02 );
                    }
                    ActiveGotyaEffect02 = null;
                    Destroy( ActiveGotyaObject );
                    ActiveGotyaObject = null;
                    
                    PlayAniName01 = string.Empty;
                    PlayAniName02 = string.Empty;


                    // Step 0 matches no branch, so Update stays idle until ClickPlayAnimation sets
                    // Step to 1 again.
                    Step = 0;
                }
            }
        }
	}
}
