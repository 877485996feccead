// The interface: clicks delivered as NGUI does (UICamera) reach the screens' handlers in src.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class UiTests : EngineTest
{
    // Stands for the list screen that GUICheckBoxSelect reports the picked item to.
    class PickedItems : MonoBehaviour
    {
        public readonly List<GameObject> Picked = new List<GameObject>();
        void ClickListItem(GameObject item) { Picked.Add(item); }
    }

    [Fact]
    public void RadioGroupKeepsOneBoxCheckedAndReportsEachPick()
    {
        GameObject list = new GameObject("List");
        PickedItems screen = list.AddComponent<PickedItems>();
        CustomUICheckBox[] boxes = new CustomUICheckBox[3];
        for (int i = 0; i < boxes.Length; i++)
        {
            GameObject item = Child(list, "Item" + i);
            item.SetActive(false);
            boxes[i] = item.AddComponent<CustomUICheckBox>();
            boxes[i].startsChecked = i == 0;
            boxes[i].radioButtonRoot = list.transform;
            item.AddComponent<GUICheckBoxSelect>().TargetGameObject = list;
            item.SetActive(true);
        }
        Engine.RunFrame();

        UICamera.Click(boxes[2].gameObject);
        // Clicking the checked box of a group that cannot be empty leaves it checked and says nothing.
        UICamera.Click(boxes[2].gameObject);

        Assert.Equal(new[] { false, false, true }, new[] { boxes[0].isChecked, boxes[1].isChecked, boxes[2].isChecked });
        Assert.Equal(new[] { boxes[0].gameObject, boxes[2].gameObject }, screen.Picked);
    }
}
