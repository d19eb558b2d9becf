/*
 * Base classes for scene-level tests that drive the game the way its buttons do. xUnit builds a
 * new test instance for each test, so the constructor reloads the static scene before every test.
 * The helpers advance the shared Engine one frame at a time, press shop buttons and read results
 * back from Program and the scene. 战斗测试 adds setup for fights: it buys each listed animal into its
 * own team, starts the game, runs one second and returns the units in the order given.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// 引擎是静态的: 测试不并行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// 每个测试先像示例那样加载场景, 再像按钮那样调用
public abstract class 场景测试
{
    /// <summary>
    /// This re-reads 场景.物体_商店 on every access, so after a reload it gives the newly loaded shop.
    /// </summary>
    protected static Data_商店 商店 => 场景.物体_商店;

    protected 场景测试()
    {
        场景.加载();
    }

    protected static void 帧() => Engine.Frame();

    //跑帧直到条件成立
    protected static void 等到(Func<bool> 条件, float 最多秒 = 20)
    {
        // Game time is the sum of the Time.deltaTime of the frames run. The condition is checked
        // before each frame, so no frame runs if it already holds, and the assert fails once 最多秒
        // of game time pass without it.
        for (float 秒 = 0; !条件(); 秒 += Time.deltaTime)
        {
            Assert.True(秒 < 最多秒, "等不到");
            帧();
        }
    }

    protected static AI_单位[] 场上动物() =>
        GameObject.FindGameObjectsWithTag("玩家单位").Select(g => g.GetComponent<AI_单位>()).Where(u => u.小动物).ToArray();

    protected static Data_商店列表_玩家单位 买动物(类型_动物 动物)
    {
        // Take a snapshot before buying so the new unit is the only difference. Single throws if
        // the purchase added no unit, for example when money is short.
        Data_商店列表_玩家单位[] 之前 = Program.单位列表();
        商店.按下_商店列表_动物(场景.商店_动物[动物]);
        商店.按下_购买确认_确认();
        帧();
        return Program.单位列表().Except(之前).Single();
    }

    //选中单位, 买武器或防具
    protected static void 买(Data_商店列表_玩家单位 单位, 类型_武器 武器, 类型_防具 防具 = 类型_防具.无)
    {
        // Clicking the unit that is already selected deselects it, as 测试_商店 shows, so only click
        // when it isn't selected.
        if (商店.单位_选中单位 != 单位)
        {
            单位.点击();
        }
        // 棍子 and 防具.无 mean "buy nothing here": the unit keeps its default weapon or bare armour
        // slot.
        if (武器 != 类型_武器.棍子)
        {
            商店.按下_商店列表_武器(场景.商店_武器[武器]);
            商店.按下_购买确认_确认();
        }
        if (防具 != 类型_防具.无)
        {
            商店.按下_商店列表_防具(场景.商店_防具[防具]);
            商店.按下_购买确认_确认();
        }
        帧();
    }
}

// 战斗: 买好单位, 按开始游戏, 再把虫子放到场上
public abstract class 战斗测试 : 场景测试
{
    //每个单位单独一队
    protected static AI_单位[] 上场(params (类型_动物 动物, 类型_武器 武器, 类型_防具 防具)[] 单位组)
    {
        商店.属性_金钱 = 10000;
        for (int i = 0; i < 单位组.Length; i++)
        {
            Data_商店列表_玩家单位 单位 = 买动物(单位组[i].动物);
            买(单位, 单位组[i].武器, 单位组[i].防具);
            // Team numbers start at 1, so unit i goes to team i + 1 and the lookup below can find
            // it by team.
            商店.动物队伍添加(i + 1);
        }
        商店.开始游戏();
        //武器蓄好第一击
        Engine.Run(1);
        // This relies on each team holding exactly one animal, which the loop above sets up.
        return 单位组.Select((_, i) => 场上动物().First(u => u.队伍 == i + 1)).ToArray();
    }

    protected static AI_单位 放虫(string 虫子, Vector3 位置) =>
        UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Obj_" + 虫子), 位置, Quaternion.identity).GetComponent<AI_单位>();

    /// <summary>
    /// The equipped weapon is read as the first child of the unit's weapon node.
    /// </summary>
    protected static T 武器<T>(AI_单位 单位) where T : AI_武器 => 单位.Data_武器节点.GetChild(0).GetComponent<T>();
}
