using UnityEngine;

/**************
 * 
 * 机枪武器 AI
 * 
 * ************/

public class AI_武器_机枪 : AI_武器_投射物
{

    //伤害
    public virtual void 伤害()
    {
        if (目标 != null)
        {
            if (音效_攻击.Length > 0)
            {
                Data_Audio.clip = 音效_攻击[Random.Range(0, 音效_攻击.Length)];
                Data_Audio.Play();
            }
            GameObject 实体 = Instantiate(投射物, Data.transform.position, Quaternion.identity);
            AI_子弹 额外实体 = 实体.GetComponent<AI_子弹>();
            额外实体.攻击力 = 攻击力;
            float 修正x = Random.Range(-7f, 7f);
            Vector2 方向 = (目标.transform.position - Data.transform.position).normalized;
            额外实体.方向 = Quaternion.AngleAxis(修正x, new Vector3(0, 0, 1)) * 方向;
            额外实体.高度 = 0.25f;
            额外实体.图像.transform.up = Quaternion.AngleAxis(90f, new Vector3(0, 0, 1)) * 额外实体.方向;
            额外实体.高度速度 = Vector2.Distance(目标.transform.position, Data.transform.position) / 额外实体.速度 * (额外实体.重力速度 / 2f) - 额外实体.高度 + 0.1f;
            额外实体.目标 = 目标.gameObject;
            if (Data.属性_动物类型 == 类型_动物.黑豹)
            {
                Data.状态_潜行时间 = 3;
                Data.状态_潜行 = false;
            }
        }
    }
}
