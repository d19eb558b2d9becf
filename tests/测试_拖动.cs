/*
 * Drag tests move scene objects with Program.拖动 and check where the flag, the patrol and attack
 * points and the manager values end up.
 */
using UnityEngine;
using Xunit;

public class 测试_拖动 : 场景测试
{
    [Fact]
    public void 拖动旗帜_旗帜跟着鼠标移动_队伍走到旗帜周围_没按中旗帜什么也不动()
    {
        买动物(类型_动物.兔子);
        买动物(类型_动物.猫咪);
        场景.按下_开始();
        帧();
        Transform 旗帜 = GameObject.FindGameObjectsWithTag("旗帜")[0].transform;
        // Pressing on the flag and releasing at (−1.9, −1) leaves the flag at (−2, −1).
        Program.拖动(new Vector3(-3.9f, 1.5f, 0), new Vector3(-1.9f, -1, 0));
        Assert.Equal(new Vector2(-2, -1), (Vector2)旗帜.position);
        // This press misses the flag, so nothing moves.
        Program.拖动(new Vector3(0, 0, 0), new Vector3(3, 3, 0));
        Assert.Equal(new Vector2(-2, -1), (Vector2)旗帜.position);
        Engine.Run(5);
        foreach (AI_单位 单位 in 场上动物())
        {
            // Each unit ends at the flag's position plus its own 旗帜点 offset.
            Assert.Equal((Vector2)旗帜.position + 单位.旗帜点, (Vector2)单位.transform.position);
        }
    }

    [Fact]
    public void 拖动两个拖动点_目标跟着_值写进管理器_不能拖过家园x下限()
    {
        // This drag ends at y 3, yet the patrol point stays at y 4.5, so only x follows the mouse.
        Program.拖动(new Vector3(-2.5f, 4.5f, 0), new Vector3(1, 3, 0));
        // The drag to −12 is held at −9, and the same −9 is written to 索敌范围.
        Program.拖动(new Vector3(0, 4.5f, 0), new Vector3(-12, 4.5f, 0));
        Assert.Equal((1f, 4.5f, 1f, 1f), (场景.物体_巡逻点.transform.position.x, 场景.物体_巡逻点.transform.position.y, 场景.物体_巡逻点.目标.position.x, Mannger_游戏管理器.GetMannger.家园x上限));
        Assert.Equal((-9f, -9f, -9f), (场景.物体_攻击点.transform.position.x, 场景.物体_攻击点.目标.position.x, Mannger_游戏管理器.GetMannger.索敌范围));
    }
}
