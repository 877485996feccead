/*
 * Drives the five child objects named LinkSlot_0 to LinkSlot_4 as a window onto ten quick slots
 * split into two groups of five. Switching groups renumbers the children and refills them from
 * QuickSlotMgr's list for the selected character. The register data held here is read by each
 * LinkSlot when it is clicked in the register state. Referesh drops that pending data, reloads the
 * slots and reapplies the last state.
 */
using System.Collections.Generic;
using UnityEngine;

public class LinkSlotManager : MonoBehaviour {

    /// <summary>
    /// The first group shows quick slot indexes 1 to 5 and the second shows indexes 6 to 10.
    /// </summary>
    public enum eSLOTGOUP {
        Battle_One=0, //0 ~ 4 
        Battle_Two = 1, // 5 ~ 9
    }

    private eSLOTGOUP m_eCurrentGroup;

    private QUICK_SLOT_STATE m_eSlotState;

    private TQuickSlot m_RegisterData = null;       // 등록 할 데이타


    //============================================================
    //퀵슬롯 그룹 변경 ( Battle1 - > Battle2 -> Battle1 ....) 반복
    //============================================================
    private void ClickChangeGroup(GameObject go) {

        // This may step past Battle_Two; SetSlotData wraps it back to Battle_One, which gives the
        // alternating cycle.
        m_eCurrentGroup += 1;
        SetSlotData();
    }

    /// <summary>
    /// 슬롯의 정보들을 다시 받아옴
    /// </summary>
    public void Referesh() {
        // Once the pending data is cleared, slot clicks do nothing until SetRegisterData is called
        // again.
        m_RegisterData = null;

        SetSlotData();
        SetSlotState(m_eSlotState);
    }

    public void SetRegisterData(TQuickSlot data) {
        m_RegisterData = data;
    }

    public TQuickSlot GetRegisterData() {
        return m_RegisterData;
    }

    public void SetSlotState(QUICK_SLOT_STATE eState) {
        m_eSlotState = eState;

        GameObject goChild;
        LinkSlot pSlot;

        // Only the five child slots are updated, and the state is kept here so Referesh can
        // reapply it.
        for (int i = 0; i < 5; ++i) {
            goChild = Util.FindGameObject(this.gameObject, ("LinkSlot_" + i));
            if (goChild == null) continue;

            pSlot = goChild.GetComponent<LinkSlot>();
            if (pSlot == null) continue;

            pSlot.SetSlotState(m_eSlotState);
        }
    }

    public void SetSlotData() {
        // Clearing first empties every child, so slots without a list entry stay empty. If no
        // character is selected, the slots stay cleared and keep their previous numbers.
        ClearSlotData();        //현재 그룹 데이타 삭제

        if (m_eCurrentGroup > (eSLOTGOUP.Battle_Two)) {
            m_eCurrentGroup = eSLOTGOUP.Battle_One;
        }

        CAvatar avata = RegistrationCharacterManager.instance.m_CurSelectCharData;
        if(avata == null) {
            Util.DebugLog("No Avatar!!!");
            return;
        }
        List<TQuickSlot> list = QuickSlotMgr.instance.FindQuickSlotContainer(avata.CharSN);

        GameObject goChild;
        LinkSlot pSlot;
        if (m_eCurrentGroup == eSLOTGOUP.Battle_One) {
            for (int i = 0; i < 5; ++i) {
                goChild = Util.FindGameObject(this.gameObject, ("LinkSlot_" + i));
                if (goChild == null) continue;

                pSlot = goChild.GetComponent<LinkSlot>();
                if (pSlot == null) continue;

                pSlot.SetSlotNumber(i);
            }

            if (list != null) {
                for (int i = 0; i < list.Count; ++i) {
                    // An entry index from 1 to 5 maps to child index minus 1; for example, index 3
                    // fills LinkSlot_2.
                    if (list[i].m_cIndex <= 5) {    //1~5 데이타

                        int nArraynum = list[i].m_cIndex - 1;
                        goChild = Util.FindGameObject(this.gameObject, ("LinkSlot_" + nArraynum.ToString()));
                        if (goChild == null) continue;

                        pSlot = goChild.GetComponent<LinkSlot>();
                        if (pSlot == null) continue;

                        pSlot.SetCurSlotData(list[i]);
                    }
                } 
            }
        }
        else if (m_eCurrentGroup == eSLOTGOUP.Battle_Two) {
            for (int i = 0; i < 5; ++i) {
                goChild = Util.FindGameObject(this.gameObject, ("LinkSlot_" + i));
                if (goChild == null) continue;

                pSlot = goChild.GetComponent<LinkSlot>();
                if (pSlot == null) continue;

                pSlot.SetSlotNumber(i + 5);
            }
            if(list != null) {
                for (int i = 0; i < list.Count; ++i) {
                    if (list[i].m_cIndex > 5) {    //6이상 데이타

                        // An entry index from 6 to 10 maps to child index minus 6; for example,
                        // index 7 fills LinkSlot_1.
                        int nArraynum = list[i].m_cIndex - 5 - 1;
                        goChild = Util.FindGameObject(this.gameObject, ("LinkSlot_" + nArraynum.ToString()));
                        if (goChild == null) continue;

                        pSlot = goChild.GetComponent<LinkSlot>();
                        if (pSlot == null) continue;

                        pSlot.SetCurSlotData(list[i]);
                    }
                } 
            }
        }

    }

    private void ClearSlotData() {
        GameObject goChild;
        LinkSlot pSlot;

        for (int i = 0; i < 5; ++i) {
            goChild = Util.FindGameObject(this.gameObject, ("LinkSlot_" + i.ToString()));
            if (goChild == null) continue;

            pSlot = goChild.GetComponent<LinkSlot>();
            if (pSlot == null) continue;

            pSlot.ClearSlotData();
        }
    }
}
