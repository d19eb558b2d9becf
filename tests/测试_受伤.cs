/*
 * These tests spawn a prefab straight into the scene, override its armour and knockback
 * resistance, and call 受伤 with the house as the attacker.
 */
using UnityEngine;
using Xunit;

public class 测试_受伤 : 场景测试
{
    static AI_单位 单位(类型_动物 动物, float 护甲, float 击退抗性)
    {
        AI_单位 单位 = Object.Instantiate(Resources.Load<GameObject>("Obj_" + 动物), new Vector3(0, 0, 0), Quaternion.identity).GetComponent<AI_单位>();
        (单位.属性_动物类型, 单位.护甲, 单位.击退抗性) = (动物, 护甲, 击退抗性);
        return 单位;
    }

    [Fact]
    public void 护甲抵消伤害_至少掉1点_生命值不低于0()
    {
        AI_单位 目标 = 单位(类型_动物.乌龟, 3, 0);
        目标.受伤(10, 0, 场景.物体_房子.transform);
        // A turtle starts at 40: 10 − 3 armour = 7, giving 33. Next, 2 − 3 is raised to the
        // minimum of 1, giving 32, and the 100 hit stops at 0.
        Assert.Equal(33, 目标.生命值);
        目标.受伤(2, 0, 场景.物体_房子.transform);
        Assert.Equal(32, 目标.生命值);
        目标.受伤(100, 0, 场景.物体_房子.transform);
        Assert.Equal(0, 目标.生命值);
    }

    [Fact]
    public void 击退减去抗性_最多10()
    {
        AI_单位 轻 = 单位(类型_动物.兔子, 0, 2);
        AI_单位 重 = 单位(类型_动物.兔子, 0, 2);
        轻.受伤(1, 5, 场景.物体_房子.transform);
        重.受伤(1, 50, 场景.物体_房子.transform);
        帧();
        //推开的方向背离攻击者, 力度 5-2 比 10
        Assert.True(轻.Data_Rig.velocity.x > 0);
        // The cap comes after the resistance is taken off: 50 − 2 = 48 is cut to 10, while 5 − 2 =
        // 3, so the ratio is 0.3. If the cap came first it would be 3/8.
        Assert.Equal(3 / 10f, 轻.Data_Rig.velocity.x / 重.Data_Rig.velocity.x, 3);
    }

    [Fact]
    public void 猫咪有时躲开伤害()
    {
        AI_单位 猫咪 = 单位(类型_动物.猫咪, 0, 0);
        for (int i = 0; i < 10; i++)
        {
            猫咪.受伤(1, 0, 场景.物体_房子.transform);
        }
        Assert.InRange(猫咪.生命值, 11, 19);
    }
}
