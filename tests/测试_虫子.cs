/*
 * Bug behaviour tests. Each part places bugs near units set up by 上场 or by the shop, then checks
 * their targets, speed, area damage, spit and collision damage. Parts reload the scene between
 * them so they don't share units.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class 测试_虫子 : 战斗测试
{
    [Fact]
    public void 没人时走向房子_看见玩家单位就靠近攻击_单位死了播死亡动画后销毁()
    {
        AI_单位 兔子 = 上场((类型_动物.兔子, 类型_武器.棍子, 类型_防具.无))[0];
        // This bug is placed far from the rabbit. The check below shows it heading up and left
        // toward the house.
        AI_单位 去房子 = 放虫("小虫", new Vector3(5, -4, 0));
        AI_单位 打兔子 = 放虫("小虫", 兔子.transform.position + new Vector3(2, 0, 0));
        // High health keeps this bug alive until the rabbit dies.
        打兔子.生命值 = 1000;
        Engine.Run(1);
        Assert.True(去房子.Data_Rig.velocity.x < 0 && 去房子.Data_Rig.velocity.y > 0);
        Assert.Equal(兔子, 打兔子.目标);
        等到(() => 兔子.生命值 <= 0);
        // The dead rabbit is still present on the frame its health hits 0, and is destroyed one
        // frame later.
        Assert.True(兔子 != null);
        帧();
        Assert.True(兔子.Data_Ani.GetBool("death") && 兔子 == null);
    }

    [Fact]
    public void 尖虫冲得快_装甲虫打到附近所有单位_喷口虫的口水只伤玩家单位_潜行的黑豹看不见()
    {
        AI_单位 乌龟 = 上场((类型_动物.乌龟, 类型_武器.棍子, 类型_防具.无))[0];
        AI_单位 尖虫 = 放虫("尖虫", 乌龟.transform.position + new Vector3(2, 0.5f, 0));
        AI_单位 小虫 = 放虫("小虫", 乌龟.transform.position + new Vector3(2, -0.5f, 0));
        Engine.Run(0.3f);
        Assert.Equal((乌龟, 乌龟), (尖虫.目标, 小虫.目标));
        // The spiked bug must move more than twice as fast as the small bug.
        Assert.True(尖虫.Data_Rig.velocity.magnitude > 2 * 小虫.Data_Rig.velocity.magnitude);

        场景.加载();
        AI_单位 黑豹 = 上场((类型_动物.黑豹, 类型_武器.棍子, 类型_防具.无))[0];
        AI_单位 看不见 = 放虫("小虫", 黑豹.transform.position + new Vector3(1.5f, 0, 0));
        Engine.Run(0.3f);
        // 1.5 away, the stealthy panther isn't picked as a target.
        Assert.Null(看不见.目标);

        场景.加载();
        //同一队的两只乌龟
        买动物(类型_动物.乌龟);
        // Both turtles go to the default team, so they stand side by side at one flag.
        买动物(类型_动物.乌龟);
        商店.开始游戏();
        Engine.Run(1);
        AI_单位[] 单位 = 场上动物();
        AI_单位 装甲虫 = 放虫("装甲虫", 单位[0].旗帜.position + new Vector3(0.5f, 0, 0));
        装甲虫.生命值 = 1000;
        等到(() => 单位[0].生命值 < 40 || 单位[1].生命值 < 40);
        // One hit takes 4 from both turtles at once: 40 → 36.
        Assert.Equal((36f, 36f), (单位[0].生命值, 单位[1].生命值));

        场景.加载();
        乌龟 = 上场((类型_动物.乌龟, 类型_武器.棍子, 类型_防具.无))[0];
        AI_单位 喷口虫 = 放虫("喷口虫", 乌龟.transform.position + new Vector3(3.5f, 0, 0));
        AI_单位 挡路 = 放虫("小虫", 乌龟.transform.position + new Vector3(1.5f, 0, 0));
        挡路.速度 = 0;
        等到(() => 乌龟.生命值 < 40);
        // The spit passes the stationary blocker, which keeps its 10, and takes 2 from the turtle.
        Assert.Equal((38f, 10f), (乌龟.生命值, 挡路.生命值));
    }

    [Fact]
    public void 马跑着撞到虫子会伤到它()
    {
        AI_单位 马 = 上场((类型_动物.马, 类型_武器.棍子, 类型_防具.无))[0];
        AI_单位 虫 = 放虫("小虫", 马.transform.position + new Vector3(-1.5f, 0, 0));
        虫.速度 = 0;
        // Moving the flag 3 to the left makes the horse run through the bug 1.5 to its left.
        马.旗帜.position += new Vector3(-3, 0, 0);
        等到(() => 虫.生命值 < 10, 2);
        // The collision takes 5 off the bug's 10.
        Assert.Equal(5, 虫.生命值);
    }
}
