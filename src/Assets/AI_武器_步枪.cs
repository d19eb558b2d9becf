/*
 * Rifle weapon that flags its owner with 状态_步枪开火减速 while its cooldown recharges, and whose 获取敌人
 * prefers units marked 标签_远程单位 before falling back to any living enemy in range.
 */
using UnityEngine;

/**************
 * 
 * 步枪武器 AI
 * 
 * ************/

public class AI_武器_步枪 : AI_武器_投射物
{
    public void Update()
    {
        base.Update();
        // The flag is true from the moment a shot resets 攻击间隔 until the timer charges back to the
        // cap.
        if(攻击间隔 < 攻击间隔_上限)
        {
            Data.状态_步枪开火减速 = true;
        }
        else
        {
            Data.状态_步枪开火减速 = false;
        }
    }

    //获取敌人
    private new void 获取敌人()
    {
        // Unlike the base scan, this one ignores 锁定单个敌人 and re-evaluates on every call.
        if(Data.生命值 > 0)
        {
            GameObject[] 敌人 = GameObject.FindGameObjectsWithTag("敌人");
            if(敌人.Length > 0)
            {
                for (int i = 0; i < 敌人.Length; i++)
                {
                    if (Vector2.Distance(Data.transform.position, 敌人[i].transform.position) < 攻击范围)
                    {
                        AI_单位 单位 = 敌人[i].GetComponent<AI_单位>();
                        if (单位 != null)
                        {
                            if (单位.生命值 > 0 && 单位.标签_远程单位)
                            {
                                // A ranged enemy in range replaces a non-ranged current target
                                // outright; among ranged enemies, the one nearer the weapon wins,
                                // with range measured from the owner.
                                if (目标 == null || !目标.标签_远程单位)
                                {
                                    目标 = 单位;
                                }
                                else
                                {
                                    if (Vector2.Distance(transform.position, 敌人[i].transform.position) < Vector2.Distance(transform.position, 目标.transform.position))
                                    {
                                        目标 = 单位;
                                    }
                                }
                            }
                        }
                    }
                }
                // The fallback pass runs only when nothing at all is targeted, so a non-ranged
                // target is kept while no ranged enemy is in range; otherwise it picks the nearest
                // living enemy in range.
                if(目标 == null)
                {
                    for (int i = 0; i < 敌人.Length; i++)
                    {
                        if (Vector2.Distance(Data.transform.position, 敌人[i].transform.position) < 攻击范围)
                        {
                            AI_单位 单位 = 敌人[i].GetComponent<AI_单位>();
                            if (单位 != null)
                            {
                                if (单位.生命值 > 0)
                                {
                                    if (目标 == null)
                                    {
                                        目标 = 单位;
                                    }
                                    else
                                    {
                                        if (Vector2.Distance(transform.position, 敌人[i].transform.position) < Vector2.Distance(transform.position, 目标.transform.position))
                                        {
                                            目标 = 单位;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

}
