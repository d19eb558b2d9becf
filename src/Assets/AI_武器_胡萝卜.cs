/*
 * Carrot melee weapon that, for a 兔子 owner, adds 2 to speed and 0.25 to the melee damage
 * multiplier.
 */
using UnityEngine;

/**************
 * 
 * 胡萝卜武器 AI
 * 
 * ************/

public class AI_武器_胡萝卜 : AI_武器_主_近战
{
    public void Start()
    {
        base.Start();
        if (Data.属性_动物类型 == 类型_动物.兔子)
        {
            Data.速度 += 2;
            Data.属性加成_近战伤害乘数 += 0.25f;
        }
    }
}
