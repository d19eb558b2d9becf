using UnityEngine;
using UnityEngine.UI;
using Xunit;

// 引擎是静态的: 测试不并行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class 测试_受伤
{
    // 一个单位: 管理器, 刚体, 血条
    static AI_单位 单位(float 护甲, float 击退抗性)
    {
        new GameObject("管理器").AddComponent<Mannger_游戏管理器>().游戏速度 = 1;
        GameObject 物体 = new GameObject("单位");
        物体.SetActive(false);
        AI_单位 单位 = 物体.AddComponent<AI_单位>();
        单位.Data_Rig = 物体.AddComponent<Rigidbody2D>();
        单位.生命值条 = new GameObject("血条").transform;
        单位.生命值条_生命值 = new GameObject("生命值").AddComponent<Image>();
        单位.生命值条_过渡值 = new GameObject("过渡值").AddComponent<Image>();
        单位.生命值上限 = 单位.生命值 = 20;
        单位.护甲 = 护甲;
        单位.击退抗性 = 击退抗性;
        物体.SetActive(true);
        return 单位;
    }

    [Fact]
    public void 护甲抵消伤害_至少掉1点_生命值不低于0()
    {
        Transform 攻击者 = new GameObject("攻击者").transform;
        AI_单位 目标 = 单位(3, 0);
        目标.受伤(10, 0, 攻击者);
        Assert.Equal(13, 目标.生命值);
        目标.受伤(2, 0, 攻击者);
        Assert.Equal(12, 目标.生命值);
        目标.受伤(100, 0, 攻击者);
        Assert.Equal(0, 目标.生命值);
    }

    [Fact]
    public void 击退减去抗性_最多10()
    {
        Transform 攻击者 = new GameObject("攻击者").transform;
        攻击者.position = new Vector3(-1, 0, 0);
        AI_单位 轻 = 单位(0, 2);
        AI_单位 重 = 单位(0, 2);
        轻.受伤(1, 5, 攻击者);
        重.受伤(1, 50, 攻击者);
        Engine.Frame();
        Assert.Equal(3, 轻.Data_Rig.velocity.x, 2);
        Assert.Equal(10, 重.Data_Rig.velocity.x, 2);
    }
}
