/*
 * Pitchfork melee weapon that adds 8 damage and 8 knockback against large units.
 */
using UnityEngine;

/**************
 * 
 * 草叉武器 AI
 * 
 * ************/

public class AI_武器_草叉 : AI_武器_主_近战
{
    //伤害
    public override void 伤害()
    {
        if (目标 != null)
        {
            if (Vector3.Distance(transform.position, 目标.transform.position) < 攻击范围 * 1.25f)
            {
                float 额外伤害 = 0;
                float 额外击退 = 0;
                if (目标.标签_大型单位)
                {
                    额外伤害 = 8f;
                    额外击退 = 8f;
                }
                // The bonus is added before the multiplier: 攻击力 10 with multiplier 1.25 deals 22.5
                // to a large unit, while knockback gets a flat +8.
                目标.受伤((攻击力 + 额外伤害) * Data.属性加成_近战伤害乘数, 击退 + 额外击退, Data.transform);
                if (音效_攻击.Length > 0)
                {
                    Data_Audio.clip = 音效_攻击[Random.Range(0, 音效_攻击.Length)];
                    Data_Audio.Play();
                }
            }
            if (Data.属性_动物类型 == 类型_动物.黑豹)
            {
                Data.状态_潜行时间 = 3;
                Data.状态_潜行 = false;
            }
        }
    }
}
