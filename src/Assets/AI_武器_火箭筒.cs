/*
 * Rocket-launcher weapon whose 获取敌人 prefers units marked 标签_大型单位 and falls back to any living
 * enemy in range.
 */
using UnityEngine;

/**************
 * 
 * 火箭筒武器 AI
 * 
 * ************/

public class AI_武器_火箭筒 : AI_武器_投射物
{
    //获取敌人
    private new void 获取敌人()
    {
        // Unlike the base scan, this one ignores 锁定单个敌人 and re-evaluates on every call.
        if (Data.生命值 > 0)
        {
            GameObject[] 敌人 = GameObject.FindGameObjectsWithTag("敌人");
            if (敌人.Length > 0)
            {
                for (int i = 0; i < 敌人.Length; i++)
                {
                    if (Vector2.Distance(Data.transform.position, 敌人[i].transform.position) < 攻击范围)
                    {
                        AI_单位 单位 = 敌人[i].GetComponent<AI_单位>();
                        if (单位 != null)
                        {
                            if (单位.生命值 > 0 && 单位.标签_大型单位)
                            {
                                // A large enemy in range replaces a non-large current target
                                // outright; among large enemies, the one nearer the weapon wins,
                                // with range measured from the owner.
                                if (目标 == null || !目标.标签_大型单位)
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
                // The second pass runs only when no target exists at all, so a small target
                // already held is kept while no large enemy is in range; otherwise it takes the
                // nearest living enemy.
                if (目标 == null)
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
