using UnityEngine;
using System.Collections.Generic;

//하나의 FontObject 당 필요한 폰트에 맞춰서 획득한 폰트 프리팹의 이름 선언.
//프리팹 폰트 선언 목록은 FontMgr에 선언
public class FontObject : MonoBehaviour
{
    /// <summary>
    /// Screen size this font set targets; only x is used in matching.
    /// </summary>
    public Vector2 m_ScreenSize; //최소 해상도 사이즈
    public System.Collections.Generic.List<string> m_FontName = new System.Collections.Generic.List<string>();

    void Awake()
    {
        // Registers in Awake so FontMgr.Start can see it when it picks fonts.
        FontMgr.instance.AddFontObject(this);
    }

}
