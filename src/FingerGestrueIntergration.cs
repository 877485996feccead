using UnityEngine;

/// <summary>
/// NGUI & finger gestrue intergration
/// 
/// NGUI에 레이어를 설정해줘야 함.
/// 설정한 레이어만 인터셉트 함.
/// m_TargetLayer와 m_IgnoreObject로 변경 가능
/// FingerGestrueIntergration.cs >> FingerGesturesGlobalFilter()에서 설정
/// </summary>
public class FingerGestrueIntergration : MonoBehaviour
{
    public Camera NGUICamera;
    public GameObject m_IgnoreObject;

    public LayerMask m_TargetLayer = -1;

    private Ray m_Ray;
    private RaycastHit m_Hit;

    /// <summary>
    /// Global FingerGestures filter: returning false drops the touch. Touches on NGUI colliders in
    /// m_TargetLayer within 200 units are swallowed, except on m_IgnoreObject; touches that hit
    /// nothing pass through.
    /// </summary>
    private bool FingerGesturesGlobalFilter(int fingerIndex, Vector2 position)
    {
        m_Ray = NGUICamera.ScreenPointToRay(new UnityEngine.Vector3(position.x, position.y, 0));

        if (Physics.Raycast(m_Ray, out m_Hit, 200, m_TargetLayer))
        {
            // With no ignore object set, every UI hit blocks the gesture.
            if (m_IgnoreObject == null )
            {
                return false;
            }

            if (m_Hit.collider.gameObject == m_IgnoreObject)
            {
                return true;
            }

            return false;
        }


        return true;
    }

    void Start()
    {
        // register the filter
        FingerGestures.GlobalTouchFilter = this.FingerGesturesGlobalFilter;
    }
}
