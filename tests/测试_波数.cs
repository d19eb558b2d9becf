/*
 * Wave tests drive 场景.按下_开始 and Engine.Run and watch bugs by their 敌人 tag. 清场 stands in for
 * killing every bug at once. Together they check the spawn pause, small-wave order, the next-wave
 * dialog and payout, defeat and restart, and victory after wave 10.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class 测试_波数 : 场景测试
{
    static AI_单位[] 虫子() => GameObject.FindGameObjectsWithTag("敌人").Select(g => g.GetComponent<AI_单位>()).ToArray();

    //像打死了一样: 场上的虫子都受致命伤
    static void 清场()
    {
        foreach (AI_单位 虫 in 虫子())
        {
            // 1000 damage is enough to kill any bug used here.
            虫.受伤(1000, 0, 场景.物体_房子.transform);
        }
    }

    [Fact]
    public void 开始后停一会儿才出虫_一次一只_一小波清完才出下一小波()
    {
        商店.属性_波数 = 3;
        场景.按下_开始();
        Engine.Run(4.9f);
        Assert.Empty(虫子());
        // Nothing appears by 4.9 s, but bugs appear by 5.1 s.
        Engine.Run(0.2f);
        //第3波第0小波: 小虫两只, 尖虫一只, 同时各出一只
        Assert.Equal(new[] { "Obj_小虫(Clone)", "Obj_尖虫(Clone)" }, 虫子().Select(虫 => 虫.name));
        // Bugs spawn at x between 8.8 and 9.
        Assert.All(虫子(), 虫 => Assert.InRange(虫.transform.position.x, 8.8f, 9));
        Engine.Run(0.5f);
        Assert.Equal(3, 虫子().Length);
        Engine.Run(5);
        // The third bug appears 0.5 s later. Five more seconds add nothing, so this small wave had
        // three bugs.
        Assert.Equal(3, 虫子().Length);
        清场();
        Engine.Run(4.5f);
        Assert.Empty(虫子());
        Engine.Run(1.5f);
        // After clearing, there is a pause of over 4.5 s before the next small wave appears by 6
        // s.
        Assert.Equal(3, 虫子().Length);
    }

    [Fact]
    public void 第4波的装甲虫也等停顿过了才出()
    {
        商店.属性_波数 = 4;
        场景.按下_开始();
        //第4波第0小波: 小虫三只, 尖虫一只
        等到(() => 虫子().Length == 4, 10);
        清场();
        Engine.Run(4.5f);
        Assert.Empty(虫子());
        Engine.Run(1.5f);
        // The armoured bug comes in the next small wave, also only after the pause.
        Assert.Contains("Obj_装甲虫(Clone)", 虫子().Select(虫 => 虫.name));
    }

    [Fact]
    public void 清完一波打开下一波对话框_下一波付80乘波数_清走场上的动物和旗帜()
    {
        商店.属性_金钱 = 1000;
        买动物(类型_动物.乌龟);
        场景.按下_开始();
        // Kill everything repeatedly until the wave ends and its dialog opens.
        while (!商店.UI_对话框_下一波.gameObject.activeSelf)
        {
            清场();
            Engine.Run(0.5f);
        }
        // The wave label already reads the next wave when the dialog opens.
        Assert.Equal("第 2 波", 商店.UI_文字_波数显示.text);
        商店.按下_下一波确认();
        帧();
        // The turtle cost 50 (1000 → 950). Wave 2 then pays 80 × 2 = 160.
        Assert.Equal((false, true, 950 + 160), (商店.UI_对话框_下一波.gameObject.activeSelf, 商店.UI_商店主UI.gameObject.activeSelf, 商店.属性_金钱));
        Assert.Empty(场上动物());
        Assert.Empty(GameObject.FindGameObjectsWithTag("旗帜"));
        场景.按下_开始();
        帧();
        // Bought units stay in the shop list, so the turtle comes back on the next start.
        Assert.Single(场上动物());
    }

    [Fact]
    public void 房子被毁_游戏速度归零_失败对话框_重新开始回到开局()
    {
        商店.属性_金钱 = 1000;
        买动物(类型_动物.马);
        商店.属性_波数 = 2;
        商店.游戏失败();
        帧();
        Assert.Equal(0, Mannger_游戏管理器.GetMannger.游戏速度);
        // At wave 2 the text reports 1 wave survived, one less than the wave number.
        Assert.Equal("农场被毁，你撑过了 1波", 商店.UI_文字_游戏失败文字.text);

        场景.加载();
        场景.按下_开始();
        // Nothing was bought after the reload, so bugs reach the house; up to 120 s of game time
        // is allowed.
        等到(() => 场景.物体_房子.生命值 <= 0, 120);
        帧();
        Assert.True(商店.UI_对话框_游戏失败.gameObject.activeSelf);
        Assert.Equal(0, Mannger_游戏管理器.GetMannger.游戏速度);

        商店.重新开始();
        帧();
        // Restarting restores the opening values of speed 1, money 200 and wave 1.
        Assert.Equal((1f, 200, 1, false), (Mannger_游戏管理器.GetMannger.游戏速度, 商店.属性_金钱, 商店.属性_波数, 商店.UI_对话框_游戏失败.gameObject.activeSelf));
        // Only the house remains among player and enemy objects.
        Assert.Equal(new[] { 场景.物体_房子.gameObject }, GameObject.FindGameObjectsWithTag("玩家单位").Concat(GameObject.FindGameObjectsWithTag("敌人")));
        Assert.Empty(Program.单位列表());
    }

    [Fact]
    public void 第十波清完就胜利()
    {
        商店.属性_波数 = 10;
        场景.按下_开始();
        while (!商店.UI_对话框_胜利.gameObject.activeSelf)
        {
            // Clearing wave 10 must never open the next-wave dialog.
            Assert.False(商店.UI_对话框_下一波.gameObject.activeSelf);
            清场();
            Engine.Run(0.5f);
        }
        Assert.Equal(10, 商店.属性_波数);
    }
}
