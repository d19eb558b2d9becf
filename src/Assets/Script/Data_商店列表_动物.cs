/*
 * Shop entry for an animal, configured in the Inspector and passed to 按下_商店列表_动物 when pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Data_商店列表_动物 : MonoBehaviour
{
    //属性
    [Header("属性")]
    public string 属性_介绍;
    public Sprite 属性_图标;
    public int 属性_价格;
    public 类型_动物 属性_出售单位;
    public bool 属性_可装备大型武器;

    //单位
    [Header("UI")]
    public Image UI_图标;
    public Text UI_价格;

    void Start()
    {

    }
    void Update()
    {
        // Copies the icon and price into the UI every frame, skipping any missing reference.
        if (UI_图标 != null && 属性_图标 != null)
        {
            UI_图标.sprite = 属性_图标;
        }
        if (UI_价格 != null)
        {
            UI_价格.text = 属性_价格.ToString();
        }
    }

}
