/*
 * Rocket projectile built on AI_子弹 that homes on 目标 whenever it has one, ignoring 追踪, and does not
 * vanish on impact. Landing or hitting a unit stops its motion, plays a hit sound and sets the
 * Animator's "death" flag, while removal is left to 销毁. When its 目标 is a large unit it passes
 * through small units. Large units take 75 extra damage.
 */
using UnityEngine;

/**************
 * 
 * 火箭筒子弹 AI
 * 
 * ************/

public class AI_子弹_火箭筒 : AI_子弹
{
    [Header("组件")]
    public Animator Data_Ani;

    //销毁
    public void 销毁()
    {
        Destroy(gameObject);
    }

    private void FixedUpdate()
    {
        // There is no 追踪 check here, so this rocket homes whenever 目标 is set.
        if (目标 != null)
        {
            方向 = (目标.transform.position - transform.position).normalized;
        }
        if (方向.x > 0)
        {
            图像.GetComponent<SpriteRenderer>().flipX = false;
        }
        else
        {
            图像.GetComponent<SpriteRenderer>().flipX = true;
        }
        transform.Translate(方向 * 速度 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度);

        高度 += 高度速度 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度;
        图像.transform.localPosition = new Vector3(0, 高度, 0);
        高度速度 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度 * 重力速度;

        if (高度 <= 0f)
        {
            高度 = 0;
            // Zeroing 生命值 makes the landing effects run only once and stops OnTriggerEnter2D from
            // dealing further damage.
            if (生命值 > 0)
            {
                生命值 = 0;
                if (音效_攻击.Length > 0)
                {
                    GameObject 音效物体 = new GameObject();
                    AudioSource 音效播放器 = 音效物体.AddComponent<AudioSource>();
                    音效播放器.clip = 音效_攻击[Random.Range(0, 音效_攻击.Length)];
                    音效播放器.Play();
                    Destroy(音效物体, 音效播放器.clip.length);
                }
                Data_Ani.SetBool("death", true);
                速度 = 0;
                高度速度 = 0;
            }
        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (生命值 > 0)
        {
            AI_单位 单位 = collision.GetComponent<AI_单位>();
            if (单位 != null)
            {
                // A rocket aimed at a unit with 标签_大型单位 ignores contact with smaller units on its
                // way; with no 目标 every unit can be hit.
                bool 可以伤害 = true;
                if(目标 != null)
                {
                    if(目标.GetComponent<AI_单位>().标签_大型单位 && !单位.标签_大型单位)
                    {
                        可以伤害 = false;
                    }
                }
                if (可以伤害)
                {
                    if (单位.生命值 > 0)
                    {
                        生命值 -= 1;
                        if (单位.标签_大型单位)
                        {
                            // With 攻击力 50, a large unit takes 125 and any other unit takes 50.
                            单位.受伤(攻击力 + 75, 击退, transform);
                        }
                        else
                        {
                            单位.受伤(攻击力, 击退, transform);
                        }
                        if (音效_攻击.Length > 0)
                        {
                            GameObject 音效物体 = new GameObject();
                            AudioSource 音效播放器 = 音效物体.AddComponent<AudioSource>();
                            音效播放器.clip = 音效_攻击[Random.Range(0, 音效_攻击.Length)];
                            音效播放器.Play();
                            Destroy(音效物体, 音效播放器.clip.length);
                        }
                        // The rocket halts where it struck instead of being destroyed here, just
                        // as it does on landing.
                        Data_Ani.SetBool("death", true);
                        速度 = 0;
                        高度速度 = 0;
                    }
                }
            }
        }
    }

}
