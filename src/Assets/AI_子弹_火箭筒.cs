using UnityEngine;

/**************
 * 
 * 子弹 AI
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
            if (生命值 > 0)
            {
                生命值 = 0;
                if (音效_攻击.Length > 0)
                {
                    GameObject audio_true = new GameObject();
                    AudioSource audio_file = audio_true.AddComponent<AudioSource>();
                    audio_file.clip = 音效_攻击[Random.Range(0, 音效_攻击.Length)];
                    audio_file.Play();
                    Destroy(audio_true, audio_file.clip.length);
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
            AI_单位 之后目标 = collision.GetComponent<AI_单位>();
            if (之后目标 != null)
            {
                bool 可以伤害 = true;
                if(目标 != null)
                {
                    if(目标.GetComponent<AI_单位>().标签_大型单位 && !之后目标.标签_大型单位)
                    {
                        可以伤害 = false;
                    }
                }
                if (可以伤害)
                {
                    if (之后目标.生命值 > 0)
                    {
                        生命值 -= 1;
                        if (之后目标.标签_大型单位)
                        {
                            之后目标.受伤(攻击力 + 75, 击退, transform);
                        }
                        else
                        {
                            之后目标.受伤(攻击力, 击退, transform);
                        }
                        if (音效_攻击.Length > 0)
                        {
                            GameObject audio_true = new GameObject();
                            AudioSource audio_file = audio_true.AddComponent<AudioSource>();
                            audio_file.clip = 音效_攻击[Random.Range(0, 音效_攻击.Length)];
                            audio_file.Play();
                            Destroy(audio_true, audio_file.clip.length);
                        }
                        Data_Ani.SetBool("death", true);
                        速度 = 0;
                        高度速度 = 0;
                    }
                }
            }
        }
    }

}
