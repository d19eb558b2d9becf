/*
 * Drives the shop scene from text. Main loads the scene, prints the screen, then reads standard
 * input line by line and hands each non-blank line to 执行. 执行 maps a command word to the shop or
 * scene method that a button would call, checks that the button's panel is shown, calls the method
 * and advances one frame. 拖动 and 等待 instead feed the mouse or run frames. 屏幕 then renders as text
 * the money and wave, the open dialogs, the shop lists, the team boxes, and every unit and flag in
 * the scene. 单位列表 gives the numbering that both the 单位 command and the screen use.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// 宿主: 一行一条命令, 点按钮, 动鼠标, 跑帧, 然后打印屏幕上看得到的东西
public static class Program
{
    public static void Main()
    {
        // Names and texts are Chinese, so the console needs UTF-8 to print them.
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        场景.加载();
        Console.WriteLine(屏幕());
        string 行;
        // ReadLine gives null at the end of input, which ends the loop. Blank lines are skipped
        // with no output.
        while ((行 = Console.ReadLine()) != null)
        {
            if (行.Trim().Length > 0)
            {
                Console.WriteLine("> " + 行.Trim());
                Console.WriteLine(执行(行));
            }
        }
    }

    //执行一条命令, 返回屏幕; 不认识的命令什么也不改
    public static string 执行(string 行)
    {
        // Empty entries are dropped, so a blank line would leave 词 empty and 词[0] would throw.
        // Main only passes lines that have text.
        string[] 词 = 行.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Only the second word is used as the argument, except by 拖动, which reads four numbers
        // itself.
        string 参数 = 词.Length > 1 ? 词[1] : "";
        Data_商店 商店 = 场景.物体_商店;
        //按钮所在的面板
        Transform 面板 = 词[0] switch
        {
            "确认" or "取消" => 商店.购买确认_文字框,
            "下一波" => 商店.UI_对话框_下一波,
            "重新开始" => 商店.UI_对话框_胜利.gameObject.activeSelf ? 商店.UI_对话框_胜利 : 商店.UI_对话框_游戏失败,
            _ => 商店.UI_商店主UI,
        };
        // Each case checks its argument before building the action. A bad enum name, a unit number
        // outside the listed units, or a team outside 1 to 4 falls to null and is reported as an
        // unknown command. For example, 单位 3 with five units listed calls the third unit's 点击.
        Action 按下 = 词[0] switch
        {
            "动物" when Enum.TryParse(参数, out 类型_动物 动物) && 场景.商店_动物.ContainsKey(动物) => () => 商店.按下_商店列表_动物(场景.商店_动物[动物]),
            "武器" when Enum.TryParse(参数, out 类型_武器 武器) && 场景.商店_武器.ContainsKey(武器) => () => 商店.按下_商店列表_武器(场景.商店_武器[武器]),
            "防具" when Enum.TryParse(参数, out 类型_防具 防具) && 场景.商店_防具.ContainsKey(防具) => () => 商店.按下_商店列表_防具(场景.商店_防具[防具]),
            "出售" when 参数 == "动物" => 商店.按下_商店列表_出售动物,
            "出售" when 参数 == "武器" => 商店.按下_商店列表_出售武器,
            "出售" when 参数 == "防具" => 商店.按下_商店列表_出售防具,
            "确认" => 商店.按下_购买确认_确认,
            "取消" => 商店.按下_购买确认_取消,
            "单位" when int.TryParse(参数, out int 第几) && 第几 >= 1 && 第几 <= 单位列表().Length => 单位列表()[第几 - 1].点击,
            "队伍" when int.TryParse(参数, out int 队伍) && 队伍 >= 1 && 队伍 <= 4 => () => 商店.动物队伍添加(队伍),
            "开始" => 场景.按下_开始,
            "下一波" => 商店.按下_下一波确认,
            "重新开始" => 商店.重新开始,
            _ => null,
        };
        // 拖动 needs exactly four numbers and skips the panel check. For example, 拖动 -2.5 4.5 1 4.5
        // presses at (-2.5, 4.5), where 场景 puts the patrol handle, and releases at (1, 4.5).
        if (词[0] == "拖动" && 词.Length == 5 && 词.Skip(1).All(词 => float.TryParse(词, out _)))
        {
            float[] 点 = 词.Skip(1).Select(float.Parse).ToArray();
            拖动(new Vector3(点[0], 点[1], 0), new Vector3(点[2], 点[3], 0));
            return 屏幕();
        }
        // A negative or non-numeric 等待 falls through to the unknown-command reply, because 按下 is
        // null for it.
        if (词[0] == "等待" && float.TryParse(参数, out float 秒) && 秒 >= 0)
        {
            Engine.Run(秒);
            return 屏幕();
        }
        if (按下 == null)
        {
            return "未知命令: " + 行.Trim();
        }
        // A known command whose panel is hidden changes nothing, for example 确认 while the purchase
        // box is closed.
        if (!面板.gameObject.activeInHierarchy)
        {
            return "按钮不在屏幕上: " + 行.Trim();
        }
        按下();
        // One frame runs so that Start and the updates of anything the press created or enabled
        // have happened before the screen is read.
        Engine.Frame();
        return 屏幕();
    }

    //按下鼠标, 分几帧移到另一点, 松开
    public static void 拖动(Vector3 起点, Vector3 终点)
    {
        // The press frame lets the engine pick the collider nearest the pointer. Then come ten
        // moves of a tenth of the way each, with one frame apiece, and a release frame. For
        // example, from x 0 to x 5 the pointer visits 0.5, 1.0 and so on up to 5.0.
        Input.PressMouse(起点);
        Engine.Frame();
        for (int i = 1; i <= 10; i++)
        {
            Input.MoveMouse(起点 + (终点 - 起点) * (i / 10f));
            Engine.Frame();
        }
        Input.ReleaseMouse();
        Engine.Frame();
    }

    //队伍的单位框1到4
    static Transform[] 单位框() => new[] { 场景.物体_商店.UI_单位框1, 场景.物体_商店.UI_单位框2, 场景.物体_商店.UI_单位框3, 场景.物体_商店.UI_单位框4 };

    //框里的单位, 按顺序
    static Data_商店列表_玩家单位[] 框里的单位(Transform 框) =>
        Enumerable.Range(0, 框.childCount).Select(i => 框.GetChild(i).GetComponent<Data_商店列表_玩家单位>()).ToArray();

    //单位框1到4里的单位, 按顺序
    public static Data_商店列表_玩家单位[] 单位列表() => 单位框().SelectMany(框里的单位).ToArray();

    //屏幕上看得到的东西
    public static string 屏幕()
    {
        Data_商店 商店 = 场景.物体_商店;
        var 屏 = new System.Text.StringBuilder();
        屏.AppendLine("金钱 " + 商店.UI_文字_金钱显示.text + "  " + 商店.UI_文字_波数显示.text);
        if (商店.购买确认_文字框.gameObject.activeInHierarchy)
        {
            屏.AppendLine("购买确认: " + 商店.UI_文字_购买提示_标题.text + " | " + 商店.UI_文字_购买提示_介绍.text);
        }
        if (商店.UI_对话框_下一波.gameObject.activeInHierarchy)
        {
            屏.AppendLine("对话框: 下一波");
        }
        if (商店.UI_对话框_游戏失败.gameObject.activeInHierarchy)
        {
            屏.AppendLine("对话框: 游戏失败 " + 商店.UI_文字_游戏失败文字.text);
        }
        if (商店.UI_对话框_胜利.gameObject.activeInHierarchy)
        {
            屏.AppendLine("对话框: 胜利");
        }
        if (商店.UI_商店主UI.gameObject.activeInHierarchy)
        {
            //商店列表: 图标和价格
            屏.AppendLine("商店: " + string.Join(" ", 场景.商店_动物.Values.Select(列表 => 列表.UI_图标.sprite?.name + 列表.UI_价格.text)));
            屏.AppendLine("      " + string.Join(" ", 场景.商店_武器.Values.Select(列表 => 列表.UI_图标.sprite?.name + 列表.UI_价格.text)));
            屏.AppendLine("      " + string.Join(" ", 场景.商店_防具.Values.Select(列表 => 列表.UI_图标.sprite?.name + 列表.UI_价格.text)));
            // 编号 counts across the four boxes in the same order as 单位列表, so the printed number is
            // the one the 单位 command takes.
            int 编号 = 0;
            foreach (Transform 框 in 单位框())
            {
                屏.Append(框.name + ":");
                foreach (Data_商店列表_玩家单位 单位 in 框里的单位(框))
                {
                    // Prints the icon, then the weapon in brackets. The armour is shown in
                    // brackets only when its image is visible, and * is added when the selection
                    // mask is on, for example 1.兔子[棍子]*.
                    屏.Append(" " + ++编号 + "." + 图(单位.UI_图标) + "[" + 图(单位.UI_武器) + "]");
                    屏.Append((图(单位.UI_防具) != "" ? "[" + 图(单位.UI_防具) + "]" : "") + (单位.UI_选择遮罩.gameObject.activeSelf ? "*" : ""));
                }
                屏.AppendLine();
            }
        }
        //场上
        foreach (GameObject 物体 in GameObject.FindGameObjectsWithTag("玩家单位").Concat(GameObject.FindGameObjectsWithTag("敌人")))
        {
            // Every object tagged 玩家单位 or 敌人 is read as an AI_单位. 场景 tags the house 玩家单位 as well.
            AI_单位 单位 = 物体.GetComponent<AI_单位>();
            // Strips (Clone) and the Obj_ prefix, so an instantiated Obj_兔子(Clone) prints as 兔子.
            // Only animals add their team.
            string 名字 = 物体.name.Replace("(Clone)", "").Replace("Obj_", "") + (单位.小动物 ? " 队伍" + 单位.队伍 : "");
            屏.AppendLine("  " + 名字 + " " + (Vector2)物体.transform.position + " 生命值 " + 单位.生命值.ToString("0.#"));
        }
        foreach (GameObject 旗帜 in GameObject.FindGameObjectsWithTag("旗帜"))
        {
            屏.AppendLine("  旗帜" + 旗帜.GetComponent<Data_旗帜>().显示数字.text + " " + (Vector2)旗帜.transform.position);
        }
        Mannger_游戏管理器 管理器 = Mannger_游戏管理器.GetMannger;
        // The handles' x positions are printed beside the manager's limits, so a drag can be
        // checked against them.
        屏.Append("  巡逻点 x " + 场景.物体_巡逻点.transform.position.x.ToString("0.00") + " (家园x上限 " + 管理器.家园x上限.ToString("0.00") + ")");
        屏.Append("  攻击点 x " + 场景.物体_攻击点.transform.position.x.ToString("0.00") + " (索敌范围 " + 管理器.索敌范围.ToString("0.00") + ")");
        return 屏.ToString();
    }

    //图片显示的图, 透明时为空
    static string 图(Image 图片) => 图片.color.a > 0 && 图片.sprite != null ? 图片.sprite.name : "";
}
