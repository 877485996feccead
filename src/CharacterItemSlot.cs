using UnityEngine;

[System.Serializable]
public class CharacterItemSlot
{
    public int        nCharJobID = 0;                //캐릭터 전직 ID.
    public GameItemData GameItem = null;
    /// <summary>
    /// Per-instance data for this slot, kept apart from the shared GameItem definition.
    /// </summary>
    public TItem      GameItemUniqueInfo = new TItem();     //실제 아이템 인스턴스 정보
    public Material   CurMaterial = null;
    public GameObject ItemRender  = null;
}
