/*
 * Machine-gun weapon whose 伤害 scatters each bullet by up to 7 degrees either side of the direction
 * to the target.
 */
using UnityEngine;

/**************
 * 
 * 机枪武器 AI
 * 
 * ************/

public class AI_武器_机枪 : AI_武器_投射物
{

    //伤害
    public override void 伤害()
    {
        if (目标 != null)
        {
            if (音效_攻击.Length > 0)
            {
                Data_Audio.clip = 音效_攻击[Random.Range(0, 音效_攻击.Length)];
                Data_Audio.Play();
            }
            AI_子弹 子弹 = Instantiate(投射物, Data.transform.position, Quaternion.identity).GetComponent<AI_子弹>();
            子弹.攻击力 = 攻击力;
            float 修正x = Random.Range(-7f, 7f);
            Vector2 方向 = (目标.transform.position - Data.transform.position).normalized;
            // Rotating about the Z axis keeps the spread within the 2D plane; the image is turned
            // 90° from the flight direction.
            子弹.方向 = Quaternion.AngleAxis(修正x, new Vector3(0, 0, 1)) * 方向;
            子弹.高度 = 0.25f;
            子弹.图像.transform.up = Quaternion.AngleAxis(90f, new Vector3(0, 0, 1)) * 子弹.方向;
            // Uses the base launch formula plus 0.1: distance 4, 速度 2 and 重力速度 10 give 9.85.
            子弹.高度速度 = Vector2.Distance(目标.transform.position, Data.transform.position) / 子弹.速度 * (子弹.重力速度 / 2f) - 子弹.高度 + 0.1f;
            子弹.目标 = 目标.gameObject;
            if (Data.属性_动物类型 == 类型_动物.黑豹)
            {
                Data.状态_潜行时间 = 3;
                Data.状态_潜行 = false;
            }
        }
    }
}
