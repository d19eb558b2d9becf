/*
 * Fight tests for ranged weapons. They find live bullets by their AI_子弹 component and watch weapon
 * targets, bug health and unit state frame by frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class 测试_投射 : 战斗测试
{
    /// <summary>
    /// Bullets are found among untagged objects by having an AI_子弹 component.
    /// </summary>
    static AI_子弹[] 子弹() => GameObject.FindGameObjectsWithTag("Untagged").Select(g => g.GetComponent<AI_子弹>()).Where(子弹 => 子弹 != null).ToArray();

    [Fact]
    public void 石头飞过去打中虫子_不伤自己和队友()
    {
        AI_单位[] 单位 = 上场((类型_动物.兔子, 类型_武器.石头, 类型_防具.无), (类型_动物.乌龟, 类型_武器.棍子, 类型_防具.无));
        AI_单位 虫 = 放虫("小虫", 单位[0].transform.position + new Vector3(3.5f, 0, 0));
        等到(() => 子弹().Length > 0);
        等到(() => 虫.生命值 < 10);
        // A 小虫 starts at 10 health, and one stone hit takes 3.
        Assert.Equal(10 - 3, 虫.生命值);
        // Rabbit 20 and turtle 40 are the starting values, so neither was hurt.
        Assert.Equal((20f, 40f), (单位[0].生命值, 单位[1].生命值));
        帧();
        Assert.Empty(子弹());
    }

    [Fact]
    public void 步枪先打远程虫子开火时减速_火箭筒先打大型爆炸后销毁_机枪散射_手枪戴牛仔帽更快()
    {
        AI_单位[] 单位 = 上场((类型_动物.猪, 类型_武器.步枪, 类型_防具.无), (类型_动物.猪, 类型_武器.火箭筒, 类型_防具.无), (类型_动物.兔子, 类型_武器.手枪, 类型_防具.牛仔帽));
        AI_单位 远程 = 放虫("喷口虫", new Vector3(1.5f, 3, 0));
        放虫("小虫", new Vector3(-1, 3.5f, 0));
        AI_单位 大型 = 放虫("装甲虫", new Vector3(0.5f, 1, 0));
        放虫("小虫", new Vector3(-1.5f, 0.5f, 0));
        等到(() => 武器<AI_武器_步枪>(单位[0]).目标 != null && 武器<AI_武器_火箭筒>(单位[1]).目标 != null);
        // The rifle picks the spitter and the bazooka picks the armoured bug, even though other
        // bugs are closer to some shooters.
        Assert.Equal((远程, 大型), (武器<AI_武器_步枪>(单位[0]).目标, 武器<AI_武器_火箭筒>(单位[1]).目标));
        等到(() => 单位[0].状态_步枪开火减速);
        Assert.Equal(0.5f, 单位[0].状态_移动速度);
        AI_子弹_火箭筒 火箭 = null;
        等到(() => (火箭 = 子弹().OfType<AI_子弹_火箭筒>().FirstOrDefault()) != null);
        等到(() => 火箭.生命值 <= 0);
        // A destroyed object compares equal to null, so either a destroyed bug or a bug with no
        // health left passes.
        Assert.True(大型 == null || 大型.生命值 <= 0);
        // The rocket must be gone within 0.1 s of its health running out.
        等到(() => 火箭 == null, 0.1f);
        Assert.Equal(0.75f, 武器<AI_武器_手枪>(单位[2]).攻击间隔_上限);

        // Reload so the machine-gun part starts from a fresh scene.
        场景.加载();
        AI_单位 机枪 = 上场((类型_动物.猪, 类型_武器.机枪, 类型_防具.无))[0];
        //虫子不动: 方向不同只因散射
        放虫("装甲虫", 机枪.transform.position + new Vector3(4, 0, 0)).速度 = 0;
        var 方向 = new System.Collections.Generic.HashSet<float>();
        等到(() =>
        {
            // Different y values among the collected bullet directions count as different angles.
            // Three within 2 s show the spread.
            方向.UnionWith(子弹().Select(子弹 => 子弹.方向.y));
            return 方向.Count >= 3;
        }, 2);
    }
}
