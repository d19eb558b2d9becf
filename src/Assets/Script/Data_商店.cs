/*
 * Runs the shop between waves: UI buttons call the 按下_ methods, which check 属性_金钱 and capacity,
 * set exactly one pending buy or sell flag, store the chosen entry and open the confirmation box.
 * 按下_购买确认_确认 then reads those flags to charge or refund money and edit the selected owned unit (a
 * Data_商店列表_玩家单位 child of a team box). 开始游戏 turns the children of team boxes 1 to 4 into spawned
 * AI_单位 objects grouped around one flag per box. 开始下一波 raises the wave number, and 按下_下一波确认 pays a
 * bounty based on it and clears flags and some units. A press method must run before confirm,
 * because confirm relies on the fields that the press set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Data_商店 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the last instance to wake is the one reached. Data_商店列表_玩家单位 reads
    /// this in every Update, so it must be set before any owned unit updates.
    /// </summary>
    public static Data_商店 GetMannger;
    //属性
    //Transform
    [Header("位置")]
    public Transform 位置_动物初始位置1;
    public Transform 位置_动物初始位置2;
    public Transform 位置_动物初始位置3;
    public Transform 位置_动物初始位置4;

    //int
    [Header("属性")]
    public int 属性_波数 = 1;
    public int 属性_金钱;
    //图片
    public Sprite 图像_棍子;
    //游戏物体
    [Header("物体")]
    public GameObject 物体_旗帜;

    //单位
    [Header("商店列表")]
    public Transform 商店列表_玩家单位;

    //动物，武器，防具
    //购买选择
    [Header("当前购买")]
    public 类型_动物 当前购买_动物;
    public 类型_武器 当前购买_武器;
    public 类型_防具 当前购买_防具;
    //is购买什么3
    public bool 当前购买类型_动物;
    public bool 当前购买类型_武器;
    public bool 当前购买类型_防具;
    //is出售什么3
    public bool 当前出售类型_动物;
    public bool 当前出售类型_武器;
    public bool 当前出售类型_防具;

    //选择的商店列表单位
    public Data_商店列表_动物 当前购买选择_动物;
    public Data_商店列表_武器 当前购买选择_武器;
    public Data_商店列表_防具 当前购买选择_防具;

    //购买确认
    //文字框
    [Header("购买确认")]
    public Transform 购买确认_文字框;
    //UI
    [Header("UI")]
    //主UI
    public Transform UI_商店主UI;
    //下1波
    public Transform UI_对话框_下一波;
    //游戏失败
    public Transform UI_对话框_游戏失败;
    //胜利
    public Transform UI_对话框_胜利;
    //单位框
    public Transform UI_单位框1;
    public Transform UI_单位框2;
    public Transform UI_单位框3;
    public Transform UI_单位框4;
    public Transform UI_单位框5;
    public Transform UI_单位框6;
    //文字
    public Text UI_文字_购买提示_标题;
    public Text UI_文字_购买提示_介绍;
    public Text UI_文字_金钱显示;
    public Text UI_文字_波数显示;
    public Text UI_文字_游戏失败文字;
    //单位
    [Header("单位")]
    public Data_商店列表_玩家单位 单位_选中单位;

    private void Awake()
    {
        GetMannger = this;
    }
    void Start()
    {

    }
    void Update()
    {
        // Rewritten every frame, so money and wave changes appear without any explicit refresh
        // call.
        UI_文字_金钱显示.text = 属性_金钱.ToString();
        UI_文字_波数显示.text = "第 " + 属性_波数 + " 波";
    }

    public void 按下_商店列表_玩家单位(Data_商店列表_玩家单位 data)
    {
        // Pressing the already selected unit clears the selection instead of reselecting it.
        if (单位_选中单位 == data)
        {
            单位_选中单位 = null;
        }
        else
        {
            单位_选中单位 = data;
        }
    }
    public void 按下_商店列表_动物(Data_商店列表_动物 data)
    {
        // Only checks affordability here. Money is deducted later, in 按下_购买确认_确认.
        if (属性_金钱 >= data.属性_价格)
        {
            // Proceeds if any box has room, and confirm then places the unit in the first box with
            // fewer than 25 children.
            if (UI_单位框1.childCount < 25 || UI_单位框2.childCount < 25 || UI_单位框3.childCount < 25 || UI_单位框4.childCount < 25)
            {
                当前购买选择_动物 = data;

                当前购买类型_动物 = true;
                当前购买类型_武器 = false;
                当前购买类型_防具 = false;

                当前出售类型_动物 = false;
                当前出售类型_武器 = false;
                当前出售类型_防具 = false;

                购买确认_文字框.gameObject.SetActive(true);
                // Confirm skips the purchase when this is 类型_动物.无, even if the flag is set.
                当前购买_动物 = data.属性_出售单位;
                UI_文字_购买提示_标题.text = "要花费" + data.属性_价格 + "购买" + data.属性_出售单位 + "吗?";
                UI_文字_购买提示_介绍.text = data.属性_介绍;
            }
        }
    }
    public void 按下_商店列表_武器(Data_商店列表_武器 data)
    {
        if (单位_选中单位 != null && 属性_金钱 >= data.属性_价格)
        {
            // A large weapon is allowed only when the selected unit has 属性_可装备大型武器. Other weapons
            // are allowed for any unit.
            if (data.属性_大型武器 == false || (data.属性_大型武器 == true && 单位_选中单位.属性_可装备大型武器 == true))
            {
                // Buying the weapon type the unit already holds is refused, so no dialog opens.
                if (单位_选中单位.单位_武器 != data.属性_出售单位)
                {
                    当前购买选择_武器 = data;

                    当前购买类型_动物 = false;
                    当前购买类型_武器 = true;
                    当前购买类型_防具 = false;

                    当前出售类型_动物 = false;
                    当前出售类型_武器 = false;
                    当前出售类型_防具 = false;

                    购买确认_文字框.gameObject.SetActive(true);
                    当前购买_武器 = data.属性_出售单位;
                    UI_文字_购买提示_标题.text = "要花费" + data.属性_价格 + "购买" + data.属性_出售单位 + "吗? ";
                    UI_文字_购买提示_介绍.text = data.属性_介绍;
                }
            }
        }
    }
    public void 按下_商店列表_防具(Data_商店列表_防具 data)
    {
        if (单位_选中单位 != null && 属性_金钱 >= data.属性_价格)
        {
            // Armor has no size rule, but buying the armor type already worn is refused.
            if (单位_选中单位.单位_防具 != data.属性_出售单位)
            {
                当前购买选择_防具 = data;

                当前购买类型_动物 = false;
                当前购买类型_武器 = false;
                当前购买类型_防具 = true;

                当前出售类型_动物 = false;
                当前出售类型_武器 = false;
                当前出售类型_防具 = false;

                购买确认_文字框.gameObject.SetActive(true);
                当前购买_防具 = data.属性_出售单位;
                UI_文字_购买提示_标题.text = "要花费" + data.属性_价格 + "购买" + data.属性_出售单位 + "吗? ";
                UI_文字_购买提示_介绍.text = data.属性_介绍;
            }
        }
    }
    public void 按下_商店列表_出售动物()
    {
        if (单位_选中单位 != null)
        {
            // Counts units across all four boxes and requires more than one, so the last remaining
            // unit can never be sold. With a single unit, 1 > 1 fails.
            if (UI_单位框1.childCount + UI_单位框2.childCount + UI_单位框3.childCount + UI_单位框4.childCount > 1)
            {
                当前购买类型_动物 = false;
                当前购买类型_武器 = false;
                当前购买类型_防具 = false;

                当前出售类型_动物 = true;
                当前出售类型_武器 = false;
                当前出售类型_防具 = false;

                购买确认_文字框.gameObject.SetActive(true);
                // Each refund shown is 75% of the price, truncated by the int cast: a price of 50
                // shows 37 (from 37.5). Weapon and armor are listed only when their stored price
                // is above 0, matching what confirm refunds.
                string 介绍 = "要出售 " + 单位_选中单位.单位_类型 + "(" + (int)(单位_选中单位.属性_动物价格 * 0.75f) + ") 吗?";
                if (单位_选中单位.属性_武器价格 > 0)
                {
                    介绍 += " 以及 " + 单位_选中单位.单位_武器 + "(" + (int)(单位_选中单位.属性_武器价格 * 0.75f) + ")";
                }
                if (单位_选中单位.属性_防具价格 > 0)
                {
                    介绍 += " 以及 " + 单位_选中单位.单位_防具 + "(" + (int)(单位_选中单位.属性_防具价格 * 0.75f) + ")";
                }
                UI_文字_购买提示_标题.text = "出售单位";
                UI_文字_购买提示_介绍.text = 介绍;
            }
        }
    }
    public void 按下_商店列表_出售武器()
    {
        if (单位_选中单位 != null)
        {
            // A stored weapon price of 0 blocks the sale. This is the state a weapon sale leaves
            // behind (棍子, price 0), so the stick cannot be sold again.
            if (单位_选中单位.属性_武器价格 > 0)
            {
                当前购买类型_动物 = false;
                当前购买类型_武器 = false;
                当前购买类型_防具 = false;

                当前出售类型_动物 = false;
                当前出售类型_武器 = true;
                当前出售类型_防具 = false;

                购买确认_文字框.gameObject.SetActive(true);
                string 介绍 = " 要出售 " + 单位_选中单位.单位_武器 + "(" + (int)(单位_选中单位.属性_武器价格 * 0.75f) + ") 吗?";
                UI_文字_购买提示_标题.text = "出售武器";
                UI_文字_购买提示_介绍.text = 介绍;
            }
        }
    }
    public void 按下_商店列表_出售防具()
    {
        if (单位_选中单位 != null)
        {
            // Same rule as for weapons: armor with a stored price of 0, such as after an armor
            // sale, cannot be sold.
            if (单位_选中单位.属性_防具价格 > 0)
            {
                当前购买类型_动物 = false;
                当前购买类型_武器 = false;
                当前购买类型_防具 = false;

                当前出售类型_动物 = false;
                当前出售类型_武器 = false;
                当前出售类型_防具 = true;

                购买确认_文字框.gameObject.SetActive(true);
                string 介绍 = " 要出售 " + 单位_选中单位.单位_防具 + "(" + (int)(单位_选中单位.属性_防具价格 * 0.75f) + ") 吗?";
                UI_文字_购买提示_标题.text = "出售防具";
                UI_文字_购买提示_介绍.text = 介绍;
            }
        }
    }
    public void 按下_购买确认_取消()
    {
        // Only hides the box. The flags and pending choices stay, and the next press method
        // overwrites them.
        购买确认_文字框.gameObject.SetActive(false);
    }
    public void 按下_购买确认_确认()
    {
        // The box is hidden first. Each block below then checks its own flag, and because only one
        // flag is true at a time, one action runs.
        购买确认_文字框.gameObject.SetActive(false);
        if (当前购买类型_动物 == true && 当前购买_动物 != 类型_动物.无)
        {
            //购买
            GameObject 商店单位 = Instantiate(Resources.Load<GameObject>("UI_商店列表_玩家单位"));
            属性_金钱 -= 当前购买选择_动物.属性_价格;
            // Parent is the first box with fewer than 25 children. 按下_商店列表_动物 checked at press
            // time that such a box existed.
            if (UI_单位框1.childCount < 25)
            {
                商店单位.transform.parent = UI_单位框1;
            }
            else if (UI_单位框2.childCount < 25)
            {
                商店单位.transform.parent = UI_单位框2;
            }
            else if (UI_单位框3.childCount < 25)
            {
                商店单位.transform.parent = UI_单位框3;
            }
            else if (UI_单位框4.childCount < 25)
            {
                商店单位.transform.parent = UI_单位框4;
            }

            // Assigning transform.parent keeps the world scale, so the local scale is reset to fit
            // the UI box.
            商店单位.transform.localScale = Vector3.one;
            Data_商店列表_玩家单位 商店单位data = 商店单位.GetComponent<Data_商店列表_玩家单位>();
            商店单位data.属性_图标 = 当前购买选择_动物.属性_图标;
            商店单位data.单位_类型 = 当前购买选择_动物.属性_出售单位;
            商店单位data.属性_动物价格 = 当前购买选择_动物.属性_价格;
            商店单位data.属性_可装备大型武器 = 当前购买选择_动物.属性_可装备大型武器;
            // Copies the shop icon's RectTransform size so the owned unit's icon keeps the same
            // proportions.
            Vector2 图标大小 = 当前购买选择_动物.UI_图标.GetComponent<RectTransform>().sizeDelta;
            商店单位data.UI_图标.GetComponent<RectTransform>().sizeDelta = 图标大小;
        }
        if (当前购买类型_武器 == true && 当前购买_武器 != 类型_武器.无)
        {
            //购买
            属性_金钱 -= 当前购买选择_武器.属性_价格;
            // Trade-in: the old weapon refunds 75% of its stored price. Owning a weapon priced 40
            // and buying one priced 100 changes money by −100 + 30 = −70.
            if (单位_选中单位.属性_武器价格 > 0)
            {
                属性_金钱 += (int)(单位_选中单位.属性_武器价格 * 0.75f);
            }
            单位_选中单位.属性_武器 = 当前购买选择_武器.属性_图标;
            单位_选中单位.单位_武器 = 当前购买选择_武器.属性_出售单位;
            单位_选中单位.属性_武器价格 = 当前购买选择_武器.属性_价格;
        }
        if (当前购买类型_防具 == true && 当前购买_防具 != 类型_防具.无)
        {
            //购买
            属性_金钱 -= 当前购买选择_防具.属性_价格;
            // Same trade-in for armor. An old armor priced 20 refunds 15.
            if (单位_选中单位.属性_防具价格 > 0)
            {
                属性_金钱 += (int)(单位_选中单位.属性_防具价格 * 0.75f);
            }
            单位_选中单位.属性_防具 = 当前购买选择_防具.属性_图标;
            单位_选中单位.单位_防具 = 当前购买选择_防具.属性_出售单位;
            单位_选中单位.属性_防具价格 = 当前购买选择_防具.属性_价格;
        }
        if (当前出售类型_动物 == true)
        {
            // Refunds the animal plus any priced weapon and armor. Animal 50, weapon 40 and armor
            // 0 give 37 + 30 = 67.
            属性_金钱 += (int)(单位_选中单位.属性_动物价格 * 0.75f);
            if (单位_选中单位.属性_武器价格 > 0)
            {
                属性_金钱 += (int)(单位_选中单位.属性_武器价格 * 0.75f);
            }
            if (单位_选中单位.属性_防具价格 > 0)
            {
                属性_金钱 += (int)(单位_选中单位.属性_防具价格 * 0.75f);
            }
            // The selection is cleared with the destroy so no later press or confirm uses the
            // destroyed unit.
            Destroy(单位_选中单位.gameObject);
            单位_选中单位 = null;
        }
        if (当前出售类型_武器 == true)
        {
            属性_金钱 += (int)(单位_选中单位.属性_武器价格 * 0.75f);
            单位_选中单位.属性_武器价格 = 0;
            // The unit falls back to 棍子 with price 0 and the stick sprite, which keeps it able to
            // spawn in 开始游戏.
            单位_选中单位.单位_武器 = 类型_武器.棍子;
            单位_选中单位.属性_武器 = 图像_棍子;
        }
        if (当前出售类型_防具 == true)
        {
            属性_金钱 += (int)(单位_选中单位.属性_防具价格 * 0.75f);
            单位_选中单位.属性_防具价格 = 0;
            // Sets armor to 无 with a null sprite. Data_商店列表_玩家单位 then draws its armor image with
            // zero alpha, and 开始游戏 spawns no armor.
            单位_选中单位.单位_防具 = 类型_防具.无;
            单位_选中单位.属性_防具 = null;
        }
    }
    /// <summary>
    /// Hides the dialog that 开始下一波 shows and brings back the shop. The bounty uses the current wave
    /// number, so 属性_波数 = 2 pays 160.
    /// </summary>
    public void 按下_下一波确认()
    {
        UI_对话框_下一波.gameObject.SetActive(false);
        UI_商店主UI.gameObject.SetActive(true);

        int 赏金 = 属性_波数 * 80;
        属性_金钱 += 赏金;

        // Only objects tagged 玩家单位 with 生命值 above 0 and 小动物 true are destroyed. Others with that
        // tag are left in the scene.
        GameObject[] 玩家单位组 = GameObject.FindGameObjectsWithTag("玩家单位");
        for (int i = 0; i < 玩家单位组.Length; i++)
        {
            AI_单位 单位 = 玩家单位组[i].GetComponent<AI_单位>();
            if (单位.生命值 > 0 && 单位.小动物 == true)
            {
                Destroy(玩家单位组[i]);
            }
        }
        // Every flag is removed here, and 开始游戏 creates new ones for the next round.
        GameObject[] 旗帜组 = GameObject.FindGameObjectsWithTag("旗帜");
        foreach (GameObject 旗帜 in 旗帜组)
        {
            Destroy(旗帜);
        }
    }
    /// <summary>
    /// Repeats one block for boxes 1 to 4. Each non-empty box gets a flag at its spawn point
    /// numbered 1 to 4, and its children spawn in rows of up to five, 0.5 apart and centred on the
    /// flag. The shop UI is then hidden.
    /// </summary>
    public void 开始游戏()
    {
        Transform 队伍 = UI_单位框1;
        int 旗帜编号 = 1;
        if (队伍.childCount > 0)
        {
            GameObject 旗帜物体 = Instantiate(物体_旗帜, 位置_动物初始位置1.position, Quaternion.identity);
            旗帜物体.GetComponent<Data_旗帜>().数字 = 旗帜编号;
            // The division is integer division before conversion to float, so 7 children give (6 /
            // 5) + 1 = 2 rows and 5 children give 1 row.
            float 行数 = (队伍.childCount - 1) / 5 + 1;
            int 总数 = 0;
            for (int 行 = 0; 行 < 行数; 行++)
            {
                float 行差 = 0.5f;
                // Centres rows on the flag: with 2 rows, row 0 gets 0.25 and row 1 gets −0.25.
                // This offset becomes the x component.
                float 行初 = 行差 * (行数 - 1) / 2 - 行 * 行差;
                float 列数 = 0;
                // A row takes 5 units while more than 5 remain, otherwise the remainder: 7
                // children give rows of 5 and 2.
                if (队伍.childCount - 总数 > 5)
                {
                    列数 = 5;
                }
                else
                {
                    列数 = 队伍.childCount - 总数;
                }
                for (int 列 = 0; 列 < 列数; 列++)
                {
                    float 列差 = 0.5f;
                    // Centres units within the row as the y offset: 5 columns give 1, 0.5, 0,
                    // −0.5, −1, and 2 columns give 0.25, −0.25.
                    float 列初 = 列差 * (列数 - 1) / 2 - 列 % 5 * 列差;
                    Data_商店列表_玩家单位 商店列表单位 = 队伍.GetChild(总数).GetComponent<Data_商店列表_玩家单位>();
                    // Advances for every child, including skipped ones, so each child index is
                    // read once and a skipped child leaves its grid slot empty.
                    总数++;
                    // A child is spawned only with the component present and both animal and
                    // weapon not 无. Prefabs load from Resources as "Obj_", "武器_" and "防具_" plus
                    // the enum name.
                    if (商店列表单位 != null && 商店列表单位.单位_类型 != 类型_动物.无 && 商店列表单位.单位_武器 != 类型_武器.无)
                    {
                        //放置单位
                        AI_单位 单位生成 = Instantiate(Resources.Load<GameObject>("Obj_" + 商店列表单位.单位_类型), 旗帜物体.transform.position + new Vector3(行初, 列初, 0), Quaternion.identity).GetComponent<AI_单位>();
                        //放置武器
                        GameObject 武器生成 = Instantiate(Resources.Load<GameObject>("武器_" + 商店列表单位.单位_武器));
                        // Parents the weapon under the unit's weapon node, then zeroes its
                        // position and scale so it sits exactly at that node.
                        武器生成.transform.parent = 单位生成.Data_武器节点;
                        武器生成.transform.localPosition = Vector3.zero;
                        武器生成.transform.localScale = Vector3.one;
                        单位生成.武器 = 武器生成.GetComponent<SpriteRenderer>();
                        //放置防具
                        if (商店列表单位.单位_防具 != 类型_防具.无)
                        {
                            // Armor is created only when the type is not 无, using the same
                            // parenting steps as the weapon.
                            GameObject 防具生成 = Instantiate(Resources.Load<GameObject>("防具_" + 商店列表单位.单位_防具));
                            防具生成.transform.parent = 单位生成.Data_防具节点;
                            防具生成.transform.localPosition = Vector3.zero;
                            防具生成.transform.localScale = Vector3.one;
                            单位生成.防具 = 防具生成.GetComponent<SpriteRenderer>();
                        }
                        单位生成.属性_动物类型 = 商店列表单位.单位_类型;
                        单位生成.属性_武器类型 = 商店列表单位.单位_武器;
                        // The unit keeps its flag, its grid offset from the flag and its team
                        // number, which equals the flag number.
                        单位生成.旗帜 = 旗帜物体.transform;
                        单位生成.旗帜点 = new Vector2(行初, 列初);
                        单位生成.队伍 = 旗帜编号;
                    }
                }
            }
        }
        // Same layout as box 1, for box 2 with spawn point 2 and flag 2.
        队伍 = UI_单位框2;
        旗帜编号 = 2;
        if (队伍.childCount > 0)
        {
            GameObject 旗帜物体 = Instantiate(物体_旗帜, 位置_动物初始位置2.position, Quaternion.identity);
            旗帜物体.GetComponent<Data_旗帜>().数字 = 旗帜编号;
            float 行数 = (队伍.childCount - 1) / 5 + 1;
            int 总数 = 0;
            for (int 行 = 0; 行 < 行数; 行++)
            {
                float 行差 = 0.5f;
                float 行初 = 行差 * (行数 - 1) / 2 - 行 * 行差;
                float 列数 = 0;
                if (队伍.childCount - 总数 > 5)
                {
                    列数 = 5;
                }
                else
                {
                    列数 = 队伍.childCount - 总数;
                }
                for (int 列 = 0; 列 < 列数; 列++)
                {
                    float 列差 = 0.5f;
                    float 列初 = 列差 * (列数 - 1) / 2 - 列 % 5 * 列差;
                    Data_商店列表_玩家单位 商店列表单位 = 队伍.GetChild(总数).GetComponent<Data_商店列表_玩家单位>();
                    总数++;
                    if (商店列表单位 != null && 商店列表单位.单位_类型 != 类型_动物.无 && 商店列表单位.单位_武器 != 类型_武器.无)
                    {
                        //放置单位
                        AI_单位 单位生成 = Instantiate(Resources.Load<GameObject>("Obj_" + 商店列表单位.单位_类型), 旗帜物体.transform.position + new Vector3(行初, 列初, 0), Quaternion.identity).GetComponent<AI_单位>();
                        //放置武器
                        GameObject 武器生成 = Instantiate(Resources.Load<GameObject>("武器_" + 商店列表单位.单位_武器));
                        武器生成.transform.parent = 单位生成.Data_武器节点;
                        武器生成.transform.localPosition = Vector3.zero;
                        武器生成.transform.localScale = Vector3.one;
                        单位生成.武器 = 武器生成.GetComponent<SpriteRenderer>();
                        //放置防具
                        if (商店列表单位.单位_防具 != 类型_防具.无)
                        {
                            GameObject 防具生成 = Instantiate(Resources.Load<GameObject>("防具_" + 商店列表单位.单位_防具));
                            防具生成.transform.parent = 单位生成.Data_防具节点;
                            防具生成.transform.localPosition = Vector3.zero;
                            防具生成.transform.localScale = Vector3.one;
                            单位生成.防具 = 防具生成.GetComponent<SpriteRenderer>();
                        }
                        单位生成.属性_动物类型 = 商店列表单位.单位_类型;
                        单位生成.属性_武器类型 = 商店列表单位.单位_武器;
                        单位生成.旗帜 = 旗帜物体.transform;
                        单位生成.旗帜点 = new Vector2(行初, 列初);
                        单位生成.队伍 = 旗帜编号;
                    }
                }
            }
        }
        // Same layout, for box 3 with spawn point 3 and flag 3.
        队伍 = UI_单位框3;
        旗帜编号 = 3;
        if (队伍.childCount > 0)
        {
            GameObject 旗帜物体 = Instantiate(物体_旗帜, 位置_动物初始位置3.position, Quaternion.identity);
            旗帜物体.GetComponent<Data_旗帜>().数字 = 旗帜编号;
            float 行数 = (队伍.childCount - 1) / 5 + 1;
            int 总数 = 0;
            for (int 行 = 0; 行 < 行数; 行++)
            {
                float 行差 = 0.5f;
                float 行初 = 行差 * (行数 - 1) / 2 - 行 * 行差;
                float 列数 = 0;
                if (队伍.childCount - 总数 > 5)
                {
                    列数 = 5;
                }
                else
                {
                    列数 = 队伍.childCount - 总数;
                }
                for (int 列 = 0; 列 < 列数; 列++)
                {
                    float 列差 = 0.5f;
                    float 列初 = 列差 * (列数 - 1) / 2 - 列 % 5 * 列差;
                    Data_商店列表_玩家单位 商店列表单位 = 队伍.GetChild(总数).GetComponent<Data_商店列表_玩家单位>();
                    总数++;
                    if (商店列表单位 != null && 商店列表单位.单位_类型 != 类型_动物.无 && 商店列表单位.单位_武器 != 类型_武器.无)
                    {
                        //放置单位
                        AI_单位 单位生成 = Instantiate(Resources.Load<GameObject>("Obj_" + 商店列表单位.单位_类型), 旗帜物体.transform.position + new Vector3(行初, 列初, 0), Quaternion.identity).GetComponent<AI_单位>();
                        //放置武器
                        GameObject 武器生成 = Instantiate(Resources.Load<GameObject>("武器_" + 商店列表单位.单位_武器));
                        武器生成.transform.parent = 单位生成.Data_武器节点;
                        武器生成.transform.localPosition = Vector3.zero;
                        武器生成.transform.localScale = Vector3.one;
                        单位生成.武器 = 武器生成.GetComponent<SpriteRenderer>();
                        //放置防具
                        if (商店列表单位.单位_防具 != 类型_防具.无)
                        {
                            GameObject 防具生成 = Instantiate(Resources.Load<GameObject>("防具_" + 商店列表单位.单位_防具));
                            防具生成.transform.parent = 单位生成.Data_防具节点;
                            防具生成.transform.localPosition = Vector3.zero;
                            防具生成.transform.localScale = Vector3.one;
                            单位生成.防具 = 防具生成.GetComponent<SpriteRenderer>();
                        }
                        单位生成.属性_动物类型 = 商店列表单位.单位_类型;
                        单位生成.属性_武器类型 = 商店列表单位.单位_武器;
                        单位生成.旗帜 = 旗帜物体.transform;
                        单位生成.旗帜点 = new Vector2(行初, 列初);
                        单位生成.队伍 = 旗帜编号;
                    }
                }
            }
        }
        // Same layout, for box 4 with spawn point 4 and flag 4.
        队伍 = UI_单位框4;
        旗帜编号 = 4;
        if (队伍.childCount > 0)
        {
            GameObject 旗帜物体 = Instantiate(物体_旗帜, 位置_动物初始位置4.position, Quaternion.identity);
            旗帜物体.GetComponent<Data_旗帜>().数字 = 旗帜编号;
            float 行数 = (队伍.childCount - 1) / 5 + 1;
            int 总数 = 0;
            for (int 行 = 0; 行 < 行数; 行++)
            {
                float 行差 = 0.5f;
                float 行初 = 行差 * (行数 - 1) / 2 - 行 * 行差;
                float 列数 = 0;
                if (队伍.childCount - 总数 > 5)
                {
                    列数 = 5;
                }
                else
                {
                    列数 = 队伍.childCount - 总数;
                }
                for (int 列 = 0; 列 < 列数; 列++)
                {
                    float 列差 = 0.5f;
                    float 列初 = 列差 * (列数 - 1) / 2 - 列 % 5 * 列差;
                    Data_商店列表_玩家单位 商店列表单位 = 队伍.GetChild(总数).GetComponent<Data_商店列表_玩家单位>();
                    总数++;
                    if (商店列表单位 != null && 商店列表单位.单位_类型 != 类型_动物.无 && 商店列表单位.单位_武器 != 类型_武器.无)
                    {
                        //放置单位
                        AI_单位 单位生成 = Instantiate(Resources.Load<GameObject>("Obj_" + 商店列表单位.单位_类型), 旗帜物体.transform.position + new Vector3(行初, 列初, 0), Quaternion.identity).GetComponent<AI_单位>();
                        //放置武器
                        GameObject 武器生成 = Instantiate(Resources.Load<GameObject>("武器_" + 商店列表单位.单位_武器));
                        武器生成.transform.parent = 单位生成.Data_武器节点;
                        武器生成.transform.localPosition = Vector3.zero;
                        武器生成.transform.localScale = Vector3.one;
                        单位生成.武器 = 武器生成.GetComponent<SpriteRenderer>();
                        //放置防具
                        if (商店列表单位.单位_防具 != 类型_防具.无)
                        {
                            GameObject 防具生成 = Instantiate(Resources.Load<GameObject>("防具_" + 商店列表单位.单位_防具));
                            防具生成.transform.parent = 单位生成.Data_防具节点;
                            防具生成.transform.localPosition = Vector3.zero;
                            防具生成.transform.localScale = Vector3.one;
                            单位生成.防具 = 防具生成.GetComponent<SpriteRenderer>();
                        }
                        单位生成.属性_动物类型 = 商店列表单位.单位_类型;
                        单位生成.属性_武器类型 = 商店列表单位.单位_武器;
                        单位生成.旗帜 = 旗帜物体.transform;
                        单位生成.旗帜点 = new Vector2(行初, 列初);
                        单位生成.队伍 = 旗帜编号;
                    }
                }
            }
        }
        // The shop UI is hidden only after all four boxes have been spawned.
        UI_商店主UI.gameObject.SetActive(false);
    }
    public void 游戏失败()
    {
        // Sets the game manager's 游戏速度 to 0 before showing the failure dialog.
        Mannger_游戏管理器.GetMannger.游戏速度 = 0;
        UI_对话框_游戏失败.gameObject.SetActive(true);
        // Waves survived is 属性_波数 − 1, so failing during wave 3 reports 2.
        UI_文字_游戏失败文字.text = "农场被毁，你撑过了 " + (属性_波数 - 1) + "波";
    }
    public void 重新开始()
    {
        // Reloads the active scene, which resets every field, and Awake sets GetMannger again.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void 开始下一波()
    {
        UI_对话框_下一波.gameObject.SetActive(true);
        // Raised before the next-wave dialog closes, so 按下_下一波确认 pays the bounty at the new wave
        // number.
        属性_波数 += 1;
    }
    public void 胜利()
    {
        UI_对话框_胜利.gameObject.SetActive(true);
    }
    /// <summary>
    /// Moves the selected unit into box i (1 to 4) when that box has fewer than 25 children. Any
    /// other i, or no selection, does nothing.
    /// </summary>
    public void 动物队伍添加(int i)
    {
        if (单位_选中单位 != null)
        {
            switch (i)
            {
                case 1:
                    if (UI_单位框1.childCount < 25)
                    {
                        // The box a unit sits in decides which flag and team it spawns with in
                        // 开始游戏.
                        单位_选中单位.transform.parent = UI_单位框1;
                    }
                    break;
                case 2:
                    if (UI_单位框2.childCount < 25)
                    {
                        单位_选中单位.transform.parent = UI_单位框2;
                    }
                    break;
                case 3:
                    if (UI_单位框3.childCount < 25)
                    {
                        单位_选中单位.transform.parent = UI_单位框3;
                    }
                    break;
                case 4:
                    if (UI_单位框4.childCount < 25)
                    {
                        单位_选中单位.transform.parent = UI_单位框4;
                    }
                    break;
            }
        }
    }
}
