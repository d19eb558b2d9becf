/*
 * Starting the game turns bought units into field units. Each team gets a numbered flag and a
 * formation around it, and units carry their shop gear. The test then shows a unit walking back to
 * its formation spot after being knocked away.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class 测试_开始游戏 : 场景测试
{
    [Fact]
    public void 各队按五个一排站在编号旗帜周围_带上武器防具_商店隐藏_走回旗帜点站定()
    {
        商店.属性_金钱 = 10000;
        for (int i = 0; i < 7; i++)
        {
            买动物(类型_动物.兔子);
        }
        Data_商店列表_玩家单位 猫咪 = 买动物(类型_动物.猫咪);
        买(猫咪, 类型_武器.剑, 类型_防具.水桶);
        // 买 left the cat selected, so this moves it out of the default team 1 into team 3.
        商店.动物队伍添加(3);
        场景.按下_开始();
        帧();
        Assert.False(商店.UI_商店主UI.gameObject.activeSelf);
        var 旗帜 = GameObject.FindGameObjectsWithTag("旗帜").Select(g => g.GetComponent<Data_旗帜>()).ToDictionary(g => g.显示数字.text);
        // Flags exist only for teams that have units, so team 2 gets none.
        Assert.Equal(new[] { "1", "3" }, 旗帜.Keys.OrderBy(k => k));
        AI_单位[] 单位 = 场上动物();
        //第一排五个, 第二排两个
        Vector2 旗帜1 = 旗帜["1"].transform.position;
        // Within a row the spots are 0.5 apart in y and centred on the flag: five span +1 to −1,
        // two span ±0.25. The second row sits 0.5 further back in x.
        Assert.Equal(new[] { "0.25,1", "0.25,0.5", "0.25,0", "0.25,-0.5", "0.25,-1", "-0.25,0.25", "-0.25,-0.25" },
            单位.Where(u => u.队伍 == 1).Select(u => (u.transform.position.x - 旗帜1.x) + "," + (u.transform.position.y - 旗帜1.y)));
        AI_单位 猫 = 单位.Single(u => u.队伍 == 3);
        Assert.Equal((Vector2)旗帜["3"].transform.position, (Vector2)猫.transform.position);
        Assert.Equal("武器_剑(Clone)", 猫.Data_武器节点.GetChild(0).name);
        Assert.Equal((2f, 2f), (猫.护甲, 猫.击退抗性));

        //被推开后走回旗帜点站定
        AI_单位 兔子 = 单位[0];
        // The unit has only just been placed, so its current position is its flag spot.
        Vector2 旗帜点 = 兔子.transform.position;
        兔子.受伤(1, 5, 场景.物体_房子.transform);
        Engine.Run(0.1f);
        Assert.False(兔子.状态_静止);
        // At 0.1 s it is still moving from the push. Within another 3 s it reaches the spot and
        // stops.
        Engine.Run(3);
        Assert.True(兔子.状态_静止);
        Assert.Equal(旗帜点, (Vector2)兔子.transform.position);
    }
}
