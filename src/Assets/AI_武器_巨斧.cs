/*
 * Axe melee weapon whose 伤害 strikes every "敌人" within 1.05 times 攻击范围 of the weapon, not just 目标,
 * and plays its sound even with no target.
 */
using UnityEngine;

/**************
 * 
 * 巨斧武器 AI
 * 
 * ************/

public class AI_武器_巨斧 : AI_武器_主_近战
{
    public void 伤害()
    {
        if (音效_攻击.Length > 0)
        {
            Data_Audio.clip = 音效_攻击[Random.Range(0, 音效_攻击.Length)];
            Data_Audio.Play();
        }

        GameObject[] 敌人 = GameObject.FindGameObjectsWithTag("敌人");
        if (敌人.Length > 0)
        {
            int 数量 = 0;
            for (int i = 0; i < 敌人.Length; i++)
            {
                if (Vector3.Distance(transform.position, 敌人[i].transform.position) < 攻击范围 * 1.05f)
                {
                    AI_单位 单位 = 敌人[i].GetComponent<AI_单位>();
                    if (单位 != null)
                    {
                        // The first three units found take full damage and the rest take a
                        // quarter, so 攻击力 20 gives 20, 20, 20, then 5 each; the order follows the
                        // tag search, not distance.
                        if (数量 >= 3)
                        {
                            单位.受伤(攻击力 * 0.25f, 击退, transform);
                        }
                        else
                        {
                            单位.受伤(攻击力, 击退, transform);
                        }
                        数量++;
                    }
                }
            }
        }
        if(Data.属性_动物类型 == 类型_动物.黑豹)
        {
            Data.状态_潜行时间 = 3;
            Data.状态_潜行 = false;
        }
    }
    
}
