/*
 * Holds four optional block objects, hides them all on wake, and lets a caller reveal one by type
 * number from 1 to 4. Unassigned slots are skipped in both steps, so a missing object causes no
 * error.
 */
using UnityEngine;

public class GameTutorialStartBlock : MonoBehaviour
{
    public GameObject m_BlockType01;
    public GameObject m_BlockType02;
    public GameObject m_BlockType03;
    public GameObject m_BlockType04;

    /// <summary>
    /// Every type starts hidden, so the scene shows only what SetBlockType turns on later.
    /// </summary>
    void Awake()
    {
        if( m_BlockType01 != null )
        {
            m_BlockType01.SetActiveRecursively( false );
        }

        if( m_BlockType02 != null )
        {
            m_BlockType02.SetActiveRecursively( false );
        }

        if( m_BlockType03 != null )
        {
            m_BlockType03.SetActiveRecursively( false );
        }

        if( m_BlockType04 != null )
        {
            m_BlockType04.SetActiveRecursively( false );
        }
    }

    /// <summary>
    /// This only activates and never hides the others, so calling it with 1 and then 3 leaves both
    /// visible. Any value outside 1 to 4 changes nothing.
    /// </summary>
    public void SetBlockType( int nType )
    {
        if( nType == 1 )
        {
            if( m_BlockType01 != null )
            {
                m_BlockType01.SetActiveRecursively( true );
            }
        }
        else if( nType == 2 )
        {
            if( m_BlockType02 != null )
            {
                m_BlockType02.SetActiveRecursively( true );
            }
        }
        else if( nType == 3 )
        {
            if( m_BlockType03 != null )
            {
                m_BlockType03.SetActiveRecursively( true );
            }
        }
        else if( nType == 4 )
        {
            if( m_BlockType04 != null )
            {
                m_BlockType04.SetActiveRecursively( true );
            }
        }
    }

	// Use this for initialization
	void Start () 
    {
	}
}
