/*
 * One owned unit in a team box. The shop fills and edits its sprites, prices and types; Update
 * draws each sprite or hides it, and shows the selection mask when this unit is the shop's
 * selected unit.
 */
using UnityEngine;
using UnityEngine.UI;

public class Data_商店列表_玩家单位 : MonoBehaviour
{
    //属性
    [Header("属性")]
    public Sprite 属性_图标;
    public Sprite 属性_武器;
    public Sprite 属性_防具;
    public int 属性_动物价格;
    /// <summary>
    /// A price of 0 means nothing is refunded and the sell button is refused.
    /// </summary>
    public int 属性_武器价格;
    public int 属性_防具价格;
    public bool 属性_可装备大型武器;
    //类型
    [Header("单位")]
    public 类型_动物 单位_类型;
    public 类型_武器 单位_武器;
    public 类型_防具 单位_防具;

    //选择
    [Header("UI")]
    public Image UI_图标;
    public Image UI_武器;
    public Image UI_防具;
    public Transform UI_选择遮罩;

    void Start()
    {

    }

    void Update()
    {
        if (UI_图标 != null)
        {
            if (属性_图标 != null)
            {
                UI_图标.sprite = 属性_图标;
                UI_图标.color = new Color(1, 1, 1, 1);
            }
            else
            {
                // A null sprite is shown as zero alpha rather than by disabling the image, so the
                // slot keeps its layout.
                UI_图标.color = new Color(1, 1, 1, 0);
            }
        }
        if (UI_武器 != null)
        {
            if (属性_武器 != null)
            {
                UI_武器.sprite = 属性_武器;
                UI_武器.color = new Color(1, 1, 1, 1);
            }
            else
            {
                UI_武器.color = new Color(1, 1, 1, 0);
            }
        }
        if (UI_防具 != null)
        {
            if (属性_防具 != null)
            {
                UI_防具.sprite = 属性_防具;
                UI_防具.color = new Color(1, 1, 1, 1);
            }
            else
            {
                UI_防具.color = new Color(1, 1, 1, 0);
            }
        }
        // Relies on Data_商店.GetMannger having been set in Awake, and follows the shop's toggling
        // selection.
        if (Data_商店.GetMannger.单位_选中单位 == this)
        {
            UI_选择遮罩.gameObject.SetActive(true);
        }
        else
        {
            UI_选择遮罩.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Pressing toggles the selection: a second press on the same unit deselects it.
    /// </summary>
    public void 点击()
    {
        Data_商店.GetMannger.按下_商店列表_玩家单位(this);
    }

}
