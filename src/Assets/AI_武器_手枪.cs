/*
 * Pistol projectile weapon whose cooldown cap is scaled once by the owner's 属性加成_手枪攻击间隔乘数.
 */
using UnityEngine;

/**************
 * 
 * 手枪武器 AI
 * 
 * ************/

public class AI_武器_手枪 : AI_武器_投射物
{
    public bool 属性修正;

    public void Update()
    {
        base.Update();
        // The flag stops the multiplier from compounding on every frame.
        if (!属性修正)
        {
            属性修正 = true;
            攻击间隔_上限 *= Data.属性加成_手枪攻击间隔乘数;
        }
    }

}
