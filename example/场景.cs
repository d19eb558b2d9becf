/*
 * Builds the game in code. Tables of animals, weapons, armour and bugs hold the numbers. 加载预制体
 * turns them into prefab GameObjects registered with Resources, and 建造 creates the farm scene's
 * objects and fills the static fields that Program's commands use. 加载 does the prefab work and the
 * scene registration only on its first call; it then asks SceneManager for the scene and runs one
 * frame, during which 建造 runs. The 零件 helpers create parented objects, UI text and images, hidden
 * dialogs, colliders, animation-event tables, units and bullets, so each unit and each bullet is
 * assembled the same way.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// 场景和 Resources 里的预制体: Unity 的场景文件不在代码里, 这里用代码搭出同样的物体
// 数字(价格, 生命值, 范围, 速度, 每波数量)是占位; 图和声音是空白占位
public static class 场景
{
    /// <summary>
    /// The key under which 建造 is registered with AddScene and later passed to LoadScene.
    /// </summary>
    public const string 场景名 = "农场";
    //层
    public const int 层_玩家单位 = 8;
    public const int 层_玩家子弹 = 9;
    public const int 层_敌人 = 10;
    public const int 层_敌人子弹 = 11;

    //场景物体(按钮要用)
    public static Data_商店 物体_商店;
    public static Data_刷怪器 物体_刷怪器;
    public static AI_单位 物体_房子;
    public static Data_巡逻点拖动 物体_巡逻点;
    public static Data_攻击点拖动 物体_攻击点;
    /// <summary>
    /// Keyed by item type. The stick is never added to 商店_武器, so 武器 棍子 in Program is reported as an
    /// unknown command.
    /// </summary>
    public static Dictionary<类型_动物, Data_商店列表_动物> 商店_动物;
    public static Dictionary<类型_武器, Data_商店列表_武器> 商店_武器;
    public static Dictionary<类型_防具, Data_商店列表_防具> 商店_防具;

    //动物: 价格, 生命值, 速度, 可装备大型武器, 介绍
    static readonly (类型_动物 类型, int 价格, float 生命值, float 速度, bool 大型, string 介绍)[] 动物表 =
    {
        (类型_动物.兔子, 30, 20, 15, false, "跑得快, 拿胡萝卜更强"),
        (类型_动物.绵羊, 40, 25, 12, false, "近战击退更远"),
        (类型_动物.猫咪, 40, 20, 15, false, "攻击更快, 有时躲开伤害"),
        (类型_动物.乌龟, 50, 40, 8, false, "结实, 攻击慢"),
        (类型_动物.猪, 60, 35, 12, true, "能拿大型武器, 拿了走得慢"),
        (类型_动物.黑豹, 80, 30, 15, false, "潜行时虫子看不见它"),
        (类型_动物.马, 100, 35, 40, true, "跑着撞到虫子会伤到它"),
    };
    //武器: 价格, 大型, 远程, 攻击力, 攻击范围, 攻击间隔, 击退, 介绍
    static readonly (类型_武器 类型, int 价格, bool 大型, bool 远程, float 攻击力, float 范围, float 间隔, float 击退, string 介绍)[] 武器表 =
    {
        (类型_武器.棍子, 0, false, false, 3, 0.7f, 1, 1, "免费的棍子"),
        (类型_武器.菜刀, 20, false, false, 5, 0.7f, 1, 1, "比棍子锋利"),
        (类型_武器.大锤, 60, true, false, 8, 0.8f, 1.5f, 3, "砸晕小型虫子"),
        (类型_武器.石头, 20, false, true, 3, 4, 1.2f, 1, "扔石头"),
        (类型_武器.剑, 40, false, false, 7, 0.8f, 1, 1, "剑"),
        (类型_武器.手枪, 50, false, true, 4, 5, 1, 1, "戴牛仔帽射得更快"),
        (类型_武器.竹竿, 30, false, false, 4, 1.2f, 1, 2, "够得远"),
        (类型_武器.木盾, 30, false, false, 2, 0.7f, 1, 2, "护甲 +2"),
        (类型_武器.步枪, 80, false, true, 8, 7, 2, 2, "先打远程虫子, 开火时走得慢"),
        (类型_武器.草叉, 50, false, false, 5, 0.9f, 1, 1, "对大型虫子额外伤害和击退"),
        (类型_武器.巨斧, 80, true, false, 8, 1, 1.2f, 2, "砍到附近所有虫子"),
        (类型_武器.钢爪, 40, false, false, 4, 0.7f, 0.5f, 1, "攻击快"),
        (类型_武器.火箭筒, 120, true, true, 10, 6, 3, 3, "先打大型虫子, 对大型额外伤害"),
        (类型_武器.机枪, 120, true, true, 3, 5, 0.25f, 0, "散射"),
        (类型_武器.胡萝卜, 20, false, false, 3, 0.7f, 1, 1, "兔子拿着更快更强"),
        (类型_武器.飞镖, 30, false, true, 3, 4.5f, 0.8f, 1, "飞镖"),
    };
    //防具: 价格, 介绍
    static readonly (类型_防具 类型, int 价格, string 介绍)[] 防具表 =
    {
        (类型_防具.水桶, 30, "护甲 +2, 击退抗性 +2"),
        (类型_防具.花环, 40, "站着不动时回血"),
        (类型_防具.牛仔帽, 30, "手枪射得更快"),
    };
    //虫子: 脚本, 生命值, 速度, 攻击力, 攻击范围, 攻击间隔, 视野, 大型, 远程
    static readonly (Type 脚本, float 生命值, float 速度, float 攻击力, float 范围, float 间隔, float 视野, bool 大型, bool 远程)[] 虫子表 =
    {
        (typeof(AI_单位_小虫), 10, 10, 2, 0.6f, 1, 2.5f, false, false),
        (typeof(AI_单位_尖虫), 8, 10, 3, 0.6f, 1, 2.5f, false, false),
        (typeof(AI_单位_装甲虫), 40, 6, 4, 0.8f, 1.5f, 2.5f, true, false),
        (typeof(AI_单位_喷口虫), 8, 8, 0, 3, 1.5f, 4, false, true),
    };

    /// <summary>
    /// The stick weapon prefab, Data_商店.图像_棍子 and the list unit's 属性_武器 all get this one Sprite
    /// instance, while every other weapon gets a Sprite of its own.
    /// </summary>
    static readonly Sprite 图像_棍子 = new Sprite { name = "棍子" };
    /// <summary>
    /// Static, so it keeps its value across scene reloads. Prefabs, the scene registration and the
    /// layer rules are therefore made once.
    /// </summary>
    static bool 已加载预制体;

    //加载场景: 第一次先做预制体
    public static void 加载()
    {
        if (!已加载预制体)
        {
            已加载预制体 = true;
            加载预制体();
            SceneManager.AddScene(场景名, 建造);
            //玩家子弹不碰玩家单位, 虫子的口水不碰虫子
            Physics2D.IgnoreLayerCollision(层_玩家单位, 层_玩家子弹);
            Physics2D.IgnoreLayerCollision(层_敌人, 层_敌人子弹);
        }
        // LoadScene only marks the scene as pending. The frame that follows clears the old scene
        // objects and runs 建造, so the static fields are current when 加载 returns.
        SceneManager.LoadScene(场景名);
        Engine.Frame();
    }

    //开始按钮的两个监听
    public static void 按下_开始()
    {
        // The shop is started before the spawner.
        物体_商店.开始游戏();
        物体_刷怪器.开始();
    }

    #region 场景
    static void 建造()
    {
        //房子
        物体_房子 = 单位(new GameObject("房子"), "玩家单位", 层_玩家单位, 50, 0, false, 1);
        物体_房子.transform.position = new Vector3(-8, 0, 0);
        //管理器
        Mannger_游戏管理器 管理器 = new GameObject("Mannger_游戏管理器").AddComponent<Mannger_游戏管理器>();
        管理器.游戏速度 = 1;
        管理器.房子位置 = 物体_房子.transform;
        //拖动点
        物体_巡逻点 = 物体("Data_巡逻点拖动", null, -2.5f, 4.5f).AddComponent<Data_巡逻点拖动>();
        物体_巡逻点.目标 = 物体("巡逻线", null, -2.5f, -6).transform;
        碰撞(物体_巡逻点.gameObject, 0.3f);
        物体_攻击点 = 物体("Data_攻击点拖动", null, 0, 4.5f).AddComponent<Data_攻击点拖动>();
        物体_攻击点.目标 = 物体("攻击线", null, 0, -6).transform;
        碰撞(物体_攻击点.gameObject, 0.3f);
        //刷怪器
        物体_刷怪器 = new GameObject("Data_刷怪器").AddComponent<Data_刷怪器>();
        物体_刷怪器.房子 = 物体_房子;
        // Three spawn points are placed at x 9, at y 3, 0 and -3.
        物体_刷怪器.敌人出现位置 = new[] { 物体("出现位置1", null, 9, 3).transform, 物体("出现位置2", null, 9, 0).transform, 物体("出现位置3", null, 9, -3).transform };
        物体_刷怪器.波数_敌人出击间隔上限 = 0.5f;
        //商店
        Transform 画布 = 物体("Canvas", null, UI: true).transform;
        物体_商店 = 物体("Data_商店", 画布, UI: true).AddComponent<Data_商店>();
        物体_商店.位置_动物初始位置1 = 物体("位置_动物初始位置1", null, -4, 1.5f).transform;
        物体_商店.位置_动物初始位置2 = 物体("位置_动物初始位置2", null, -4, 0.5f).transform;
        物体_商店.位置_动物初始位置3 = 物体("位置_动物初始位置3", null, -4, -0.5f).transform;
        物体_商店.位置_动物初始位置4 = 物体("位置_动物初始位置4", null, -4, -1.5f).transform;
        // The game starts with 200 money at wave 1. By the tables, that buys a rabbit at 30 plus a
        // pig at 60, with 110 left.
        物体_商店.属性_金钱 = 200;
        物体_商店.属性_波数 = 1;
        物体_商店.图像_棍子 = 图像_棍子;
        // This finds the flag prefab made in 加载预制体, which 加载 runs before the scene is first built.
        物体_商店.物体_旗帜 = Resources.Load<GameObject>("Obj_旗帜");
        物体_商店.UI_文字_金钱显示 = 文字("UI_文字_金钱显示", 画布);
        物体_商店.UI_文字_波数显示 = 文字("UI_文字_波数显示", 画布);
        Transform 主UI = 物体("UI_商店主UI", 画布, UI: true).transform;
        物体_商店.UI_商店主UI = 主UI;
        物体_商店.商店列表_玩家单位 = 物体("商店列表_玩家单位", 主UI, UI: true).transform;
        // Six boxes are made and handed to the shop, but Program lists and numbers units only in
        // the first four.
        Transform[] 单位框 = new Transform[6];
        for (int i = 0; i < 6; i++)
        {
            单位框[i] = 物体("UI_单位框" + (i + 1), 物体_商店.商店列表_玩家单位, UI: true).transform;
        }
        物体_商店.UI_单位框1 = 单位框[0];
        物体_商店.UI_单位框2 = 单位框[1];
        物体_商店.UI_单位框3 = 单位框[2];
        物体_商店.UI_单位框4 = 单位框[3];
        物体_商店.UI_单位框5 = 单位框[4];
        物体_商店.UI_单位框6 = 单位框[5];
        // 对话框 makes each dialog inactive, so Program's panel check rejects its buttons until the
        // shop shows it.
        物体_商店.购买确认_文字框 = 对话框("购买确认_文字框", 画布);
        物体_商店.UI_文字_购买提示_标题 = 文字("UI_文字_购买提示_标题", 物体_商店.购买确认_文字框);
        物体_商店.UI_文字_购买提示_介绍 = 文字("UI_文字_购买提示_介绍", 物体_商店.购买确认_文字框);
        物体_商店.UI_对话框_下一波 = 对话框("UI_对话框_下一波", 画布);
        物体_商店.UI_对话框_游戏失败 = 对话框("UI_对话框_游戏失败", 画布);
        物体_商店.UI_文字_游戏失败文字 = 文字("UI_文字_游戏失败文字", 物体_商店.UI_对话框_游戏失败);
        物体_商店.UI_对话框_胜利 = 对话框("UI_对话框_胜利", 画布);
        //商店列表
        商店_动物 = new Dictionary<类型_动物, Data_商店列表_动物>();
        foreach (var 动物 in 动物表)
        {
            // Each entry gets an icon Image and a price Text, and 屏幕 prints them side by side.
            Data_商店列表_动物 列表 = 商店列表<Data_商店列表_动物>("动物_" + 动物.类型, 主UI, out Image 图标, out Text 价格);
            (列表.UI_图标, 列表.UI_价格, 列表.属性_图标) = (图标, 价格, new Sprite { name = 动物.类型.ToString() });
            (列表.属性_价格, 列表.属性_出售单位, 列表.属性_可装备大型武器, 列表.属性_介绍) = (动物.价格, 动物.类型, 动物.大型, 动物.介绍);
            商店_动物[动物.类型] = 列表;
        }
        商店_武器 = new Dictionary<类型_武器, Data_商店列表_武器>();
        foreach (var 武器 in 武器表)
        {
            // The stick is the free default weapon, so it gets a prefab but no shop entry.
            if (武器.类型 == 类型_武器.棍子)
            {
                continue;
            }
            Data_商店列表_武器 列表 = 商店列表<Data_商店列表_武器>("武器_" + 武器.类型, 主UI, out Image 图标, out Text 价格);
            (列表.UI_图标, 列表.UI_价格, 列表.属性_图标) = (图标, 价格, new Sprite { name = 武器.类型.ToString() });
            (列表.属性_价格, 列表.属性_出售单位, 列表.属性_大型武器, 列表.属性_介绍) = (武器.价格, 武器.类型, 武器.大型, 武器.介绍);
            商店_武器[武器.类型] = 列表;
        }
        商店_防具 = new Dictionary<类型_防具, Data_商店列表_防具>();
        foreach (var 防具 in 防具表)
        {
            Data_商店列表_防具 列表 = 商店列表<Data_商店列表_防具>("防具_" + 防具.类型, 主UI, out Image 图标, out Text 价格);
            (列表.UI_图标, 列表.UI_价格, 列表.属性_图标) = (图标, 价格, new Sprite { name = 防具.类型.ToString() });
            (列表.属性_价格, 列表.属性_出售单位, 列表.属性_介绍) = (防具.价格, 防具.类型, 防具.介绍);
            商店_防具[防具.类型] = 列表;
        }
    }
    #endregion

    #region 预制体
    static void 加载预制体()
    {
        //商店列表里的玩家单位: 免费的棍子
        GameObject 玩家单位 = 预制体("UI_商店列表_玩家单位", true);
        Data_商店列表_玩家单位 单位data = 玩家单位.AddComponent<Data_商店列表_玩家单位>();
        单位data.UI_图标 = 图片("UI_图标", 玩家单位.transform);
        单位data.UI_武器 = 图片("UI_武器", 玩家单位.transform);
        单位data.UI_防具 = 图片("UI_防具", 玩家单位.transform);
        单位data.UI_选择遮罩 = 物体("UI_选择遮罩", 玩家单位.transform, UI: true).transform;
        // The mask starts hidden; Program prints * beside the unit when it is on.
        单位data.UI_选择遮罩.gameObject.SetActive(false);
        // A new list unit carries the stick, given both as its weapon type and as its sprite.
        单位data.单位_武器 = 类型_武器.棍子;
        单位data.属性_武器 = 图像_棍子;
        //旗帜
        GameObject 旗帜 = 预制体("Obj_旗帜");
        // 屏幕 finds placed flags by this tag. The prefab itself is a Resources asset, so only scene
        // copies are found.
        旗帜.tag = "旗帜";
        碰撞(旗帜, 0.4f);
        Data_旗帜 旗帜data = 旗帜.AddComponent<Data_旗帜>();
        旗帜data.图像 = 图像(旗帜.transform, "旗帜").transform;
        旗帜data.UI = 物体("UI", 旗帜.transform, UI: true).transform;
        // A Canvas component is added so the number text has one to sit under.
        旗帜data.UI.gameObject.AddComponent<Canvas>();
        旗帜data.显示数字 = 文字("显示数字", 旗帜data.UI);
        //动物
        foreach (var 动物 in 动物表)
        {
            // 场景. is needed because the local variable 单位 hides the helper method of the same name
            // inside its own declaration.
            AI_单位 单位 = 场景.单位(预制体("Obj_" + 动物.类型), "玩家单位", 层_玩家单位, 动物.生命值, 动物.速度, true, 0.3f);
            // Animals get drag 10, while bugs get 5.
            身体(单位, 10, "死亡");
            if (动物.类型 == 类型_动物.马)
            {
                // Only the horse gets this collision script, wired to its own rigidbody and audio
                // source and given a blank attack sound.
                AI_马_碰撞 碰撞 = 单位.gameObject.AddComponent<AI_马_碰撞>();
                (碰撞.Data_Rig, 碰撞.Data_Audio, 碰撞.音效_攻击) = (单位.Data_Rig, 单位.GetComponent<AudioSource>(), 空白音效());
            }
        }
        //武器: 有自己脚本的用它, 没有的用近战或投射的脚本
        foreach (var 武器 in 武器表)
        {
            GameObject 物体 = 预制体("武器_" + 武器.类型);
            物体.AddComponent<SpriteRenderer>().sprite = 武器.类型 == 类型_武器.棍子 ? 图像_棍子 : new Sprite { name = 武器.类型.ToString() };
            物体.AddComponent<AudioSource>();
            动画(物体, "attack", "伤害");
            // Looks up a class named after the weapon. For example, for 剑 it tries AI_武器_剑, and if
            // no such type exists it uses AI_武器_主_近战, because 剑 is not ranged.
            Type 脚本类型 = Type.GetType("AI_武器_" + 武器.类型 + ", Assembly-CSharp") ?? (武器.远程 ? typeof(AI_武器_投射物) : typeof(AI_武器_主_近战));
            // The script type is chosen at run time, so dynamic sets the fields by name. A field
            // missing from that type throws a RuntimeBinderException here rather than failing to
            // compile.
            dynamic 脚本 = 物体.AddComponent(脚本类型);
            (脚本.大型武器, 脚本.武器旋转) = (武器.大型, true);
            (脚本.攻击力, 脚本.攻击范围, 脚本.攻击间隔_上限, 脚本.击退, 脚本.音效_攻击) = (武器.攻击力, 武器.范围, 武器.间隔, 武器.击退, 空白音效());
            // Only ranged weapons get a projectile prefab. Player bullets carry damage 0 here and
            // speed 10.
            if (武器.远程)
            {
                //火箭筒的火箭: 爆炸动画放完才销毁; 机枪的子弹不追踪, 才看得出散射
                脚本.投射物 = 子弹("子弹_" + 武器.类型, 层_玩家子弹, 0, 10, 武器.类型 != 类型_武器.机枪, 武器.类型 == 类型_武器.火箭筒);
            }
        }
        //防具
        foreach (var 防具 in 防具表)
        {
            GameObject 物体 = 预制体("防具_" + 防具.类型);
            物体.AddComponent<SpriteRenderer>().sprite = new Sprite { name = 防具.类型.ToString() };
            // The armour script must be a class named AI_防具_ plus the armour's name.
            物体.AddComponent(Type.GetType("AI_防具_" + 防具.类型 + ", Assembly-CSharp"));
        }
        //虫子
        GameObject[] 虫子 = new GameObject[虫子表.Length];
        for (int i = 0; i < 虫子表.Length; i++)
        {
            var 数据 = 虫子表[i];
            // The prefab name comes from the script class, so AI_单位_小虫 gives Obj_小虫.
            虫子[i] = 预制体("Obj_" + 数据.脚本.Name.Substring("AI_单位_".Length));
            // Large bugs get a 0.45 collider radius and the others 0.3.
            AI_单位 单位 = 场景.单位(虫子[i], "敌人", 层_敌人, 数据.生命值, 数据.速度, false, 数据.大型 ? 0.45f : 0.3f);
            (单位.标签_大型单位, 单位.标签_远程单位) = (数据.大型, 数据.远程);
            // A bug's attack event lives on its body's Animator. A weapon's attack event is on the
            // weapon's own Animator instead.
            身体(单位, 5, "死亡").events["attack"] = "伤害";
            dynamic 脚本 = 虫子[i].AddComponent(数据.脚本);
            (脚本.攻击力, 脚本.攻击范围, 脚本.攻击间隔_上限, 脚本.视野, 脚本.击退, 脚本.音效_攻击) = (数据.攻击力, 数据.范围, 数据.间隔, 数据.视野, 1f, 空白音效());
            if (数据.远程)
            {
                // The spit prefab is shared by ranged bugs: damage 2, speed 0, tracking, on the
                // enemy bullet layer.
                脚本.投射物 = 子弹("子弹_口水", 层_敌人子弹, 2, 0, true, false);
            }
        }
        //十波: 每波两个小波(0 和 1), 数量随波数增长
        for (int 波 = 1; 波 <= 10; 波++)
        {
            Data_刷怪器 刷怪器 = 预制体("刷怪器_第" + 波 + "波").AddComponent<Data_刷怪器>();
            (刷怪器.敌人1, 刷怪器.敌人2, 刷怪器.敌人3, 刷怪器.敌人4) = (虫子[0], 虫子[1], 虫子[2], 虫子[3]);
            刷怪器.波数_最大波数 = 1;
            刷怪器.波数_敌人数量1.AddRange(new[] { 1 + 波 / 2, 1 + 波 / 3 });
            刷怪器.波数_敌人数量2.AddRange(new[] { 波 / 3, 波 / 2 });
            刷怪器.波数_敌人数量3.AddRange(new[] { 0, 波 / 4 });
            刷怪器.波数_敌人数量4.AddRange(new[] { 波 / 5, 波 / 4 });
        }
    }

    //预制体不在场景里: 先交给 Resources, 再加组件
    static GameObject 预制体(string 名字, bool UI = false)
    {
        // Only UI prefabs get a RectTransform.
        GameObject 物体 = UI ? new GameObject(名字, typeof(RectTransform)) : new GameObject(名字);
        // The object is registered before components are added. Resources keeps this very object,
        // so components and children added afterwards belong to the prefab.
        Resources.Add(名字, 物体);
        return 物体;
    }
    #endregion

    #region 零件
    static GameObject 物体(string 名字, Transform 父, float x = 0, float y = 0, bool UI = false)
    {
        GameObject 物体 = UI ? new GameObject(名字, typeof(RectTransform)) : new GameObject(名字);
        // The parent is set before localPosition, so x and y are relative to the parent. With no
        // parent they are world coordinates.
        物体.transform.parent = 父;
        物体.transform.localPosition = new Vector3(x, y, 0);
        return 物体;
    }
    static Text 文字(string 名字, Transform 父) => 物体(名字, 父, UI: true).AddComponent<Text>();
    static Image 图片(string 名字, Transform 父) => 物体(名字, 父, UI: true).AddComponent<Image>();
    static SpriteRenderer 图像(Transform 父, string 名字)
    {
        SpriteRenderer 图像 = 物体("图像", 父).AddComponent<SpriteRenderer>();
        图像.sprite = new Sprite { name = 名字 };
        return 图像;
    }
    /// <summary>
    /// Each call makes a new one-clip array with a short blank clip, so no two scripts share one.
    /// </summary>
    static AudioClip[] 空白音效() => new[] { new AudioClip { name = "空白", length = 0.1f } };
    static Transform 对话框(string 名字, Transform 父)
    {
        GameObject 物体 = 场景.物体(名字, 父, UI: true);
        物体.SetActive(false);
        return 物体.transform;
    }
    /// <summary>
    /// Colliders are solid unless 触发 is passed; bullets pass true.
    /// </summary>
    static Collider2D 碰撞(GameObject 物体, float 半径, bool 触发 = false)
    {
        Collider2D 碰撞 = 物体.AddComponent<Collider2D>();
        (碰撞.radius, 碰撞.isTrigger) = (半径, 触发);
        return 碰撞;
    }
    //动画事件表: 参数 -> 消息
    static Animator 动画(GameObject 物体, string 参数, string 消息)
    {
        Animator 动画 = 物体.AddComponent<Animator>();
        动画.events[参数] = 消息;
        return 动画;
    }
    static T 商店列表<T>(string 名字, Transform 父, out Image 图标, out Text 价格) where T : Component
    {
        GameObject 物体 = 场景.物体(名字, 父, UI: true);
        图标 = 图片("UI_图标", 物体.transform);
        价格 = 文字("UI_价格", 物体.transform);
        // The component is added last, after its icon and price children exist.
        return 物体.AddComponent<T>();
    }

    //单位: 图像下有武器节点和防具节点(武器的 parent.parent.parent 是单位), 血条, 碰撞
    static AI_单位 单位(GameObject 物体, string 标签, int 层, float 生命值, float 速度, bool 小动物, float 半径)
    {
        (物体.tag, 物体.layer) = (标签, 层);
        碰撞(物体, 半径);
        AI_单位 单位 = 物体.AddComponent<AI_单位>();
        // The image's sprite is named after the object, for example Obj_兔子.
        单位.图像 = 图像(物体.transform, 物体.name);
        单位.Data_武器节点 = 场景.物体("Data_武器节点", 单位.图像.transform).transform;
        单位.Data_防具节点 = 场景.物体("Data_防具节点", 单位.图像.transform).transform;
        // The health bar sits 0.6 above the unit and holds two images, the transition value and
        // the current health.
        单位.生命值条 = 场景.物体("生命值条", 物体.transform, 0, 0.6f).transform;
        单位.生命值条_过渡值 = 图片("生命值条_过渡值", 单位.生命值条);
        单位.生命值条_生命值 = 图片("生命值条_生命值", 单位.生命值条);
        (单位.生命值上限, 单位.生命值, 单位.速度, 单位.小动物) = (生命值, 生命值, 速度, 小动物);
        return 单位;
    }
    //会动的单位: 刚体, 声音, 死亡动画
    static Animator 身体(AI_单位 单位, float 阻力, string 死亡)
    {
        // Only units given a body can be pushed. The drag value sets how fast they slow down.
        单位.Data_Rig = 单位.gameObject.AddComponent<Rigidbody2D>();
        单位.Data_Rig.drag = 阻力;
        单位.gameObject.AddComponent<AudioSource>();
        // The death event sends the message passed in, 死亡 for both animals and bugs.
        单位.Data_Ani = 动画(单位.gameObject, "death", 死亡);
        return 单位.Data_Ani;
    }
    //子弹: 触发器, 图像在子节点上按高度移动
    static GameObject 子弹(string 名字, int 层, float 攻击力, float 速度, bool 追踪, bool 火箭)
    {
        GameObject 物体 = 预制体(名字);
        物体.layer = 层;
        碰撞(物体, 0.15f, true);
        物体.AddComponent<AudioSource>();
        // A rocket uses the rocket bullet class and gets an Animator whose death event sends 销毁.
        AI_子弹 子弹 = 火箭 ? 物体.AddComponent<AI_子弹_火箭筒>() : 物体.AddComponent<AI_子弹>();
        (子弹.图像, 子弹.生命值, 子弹.攻击力, 子弹.击退, 子弹.速度, 子弹.重力速度, 子弹.追踪, 子弹.音效_攻击) = (图像(物体.transform, 名字).transform, 1, 攻击力, 1, 速度, 8, 追踪, 空白音效());
        if (火箭)
        {
            ((AI_子弹_火箭筒)子弹).Data_Ani = 动画(物体, "death", "销毁");
        }
        return 物体;
    }
    #endregion
}
