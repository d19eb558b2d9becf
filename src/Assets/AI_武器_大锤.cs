/*
 * Sledgehammer melee weapon whose 伤害 skips the base range check and, on each strike, stuns targets
 * that are not large units.
 */
using UnityEngine;

/**************
 * 
 * 大锤武器 AI
 * 
 * ************/

public class AI_武器_大锤 : AI_武器_主_近战
{

    //伤害
    public override void 伤害()
    {
        if (目标 != null)
        {
            目标.受伤(攻击力 * Data.属性加成_近战伤害乘数, 击退, Data.transform);
            // This only raises 状态_眩晕 to 1.5 and never shortens a longer stun; large units are
            // never stunned here.
            if (目标.状态_眩晕 < 1.5f)
            {
                if (!目标.标签_大型单位)
                {
                    目标.状态_眩晕 = 1.5f;
                }
            }
            if (音效_攻击.Length > 0)
            {
                Data_Audio.clip = 音效_攻击[Random.Range(0, 音效_攻击.Length)];
                Data_Audio.Play();
            }
            if (Data.属性_动物类型 == 类型_动物.黑豹)
            {
                Data.状态_潜行时间 = 3;
                Data.状态_潜行 = false;
            }
        }
    }
}
