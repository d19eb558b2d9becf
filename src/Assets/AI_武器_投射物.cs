/*
 * Ranged weapon logic for a weapon nested three levels below its owning AI_单位. A staggered
 * repeating scan chooses the nearest living "敌人" within 攻击范围. FixedUpdate runs 攻击, which charges
 * the cooldown, faces and aims at the target and fires the Animator's "attack" trigger. 伤害 spawns
 * an AI_子弹 from the 投射物 prefab, aimed at the target with an arcing launch. Unlike the melee base,
 * targets are dropped as soon as they leave 攻击范围.
 */
using UnityEngine;

/**************
 * 
 * 投射武器 AI
 * 
 * ************/

public class AI_武器_投射物 : AI_武器
{
    [Header("数据")]
    private protected Animator Data_Ani; //Ani
    private protected AudioSource Data_Audio; //音效播放器
    private protected AI_单位 Data; //拥有者的数据

    [Header("属性")]
    public float 攻击力; //攻击力
    public float 攻击范围; //攻击范围
    public float 攻击间隔_上限; //攻击间隔上限
    public float 攻击间隔; //攻击间隔
    public float 击退; //伤害击退
    /// <summary>
    /// When set, the scan runs only while there is no target, so the first enemy chosen is kept
    /// until 攻击 drops it.
    /// </summary>
    public bool 锁定单个敌人; //锁定单个敌人

    [Header("物体")]
    public GameObject 投射物;

    [Header("临时数据")]
    public AI_单位 目标; //武器的目标

    [Header("音效")]
    public AudioClip[] 音效_攻击; //攻击音效

    // Start is called before the first frame update
    public void Start()
    {
        Mannger_游戏管理器 mannger = Mannger_游戏管理器.GetMannger;
        InvokeRepeating("获取敌人", mannger.检测_时间点, mannger.检测_时间间隔);
        // Shared start delay that steps by one frame per weapon and wraps past 检测_时间上限, so the
        // scans of many weapons fall on different frames.
        mannger.检测_时间点 += Time.deltaTime;
        if(mannger.检测_时间点 > mannger.检测_时间上限)
        {
            mannger.检测_时间点 = 0;
        }

        武器节点 = transform.parent;
        Data_Ani = transform.GetComponent<Animator>();
        Data_Audio = transform.GetComponent<AudioSource>();
        Data = transform.parent.parent.parent.GetComponent<AI_单位>();

        if (Data.属性_动物类型 == 类型_动物.乌龟)
        {
            攻击间隔_上限 += 0.25f;
        }
    }

    // Update is called once per frame
    public void Update()
    {
        Data_Ani.speed = Mannger_游戏管理器.GetMannger.游戏速度;
    }

    // 计算帧
    private void FixedUpdate()
    {
        if (Data.生命值 > 0)
        {
            if (Data != null)
            {
                攻击();
            }
        }
        else
        {
            // A dead owner's weapon returns to the idle state named after its weapon type.
            Data_Ani.Play("武器_" + Data.属性_武器类型.ToString() + "_stand");
        }
    }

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
            // Only 攻击力, direction, height, image orientation, launch speed and target are set
            // here; every other bullet field comes from the prefab.
            AI_子弹 子弹 = Instantiate(投射物, Data.transform.position, Quaternion.identity).GetComponent<AI_子弹>();
            子弹.攻击力 = 攻击力;
            子弹.方向 = (目标.transform.position - Data.transform.position).normalized;
            子弹.高度 = 0.25f;
            子弹.图像.transform.up = 武器节点.transform.up;
            // Flight time is distance over 速度, and half of gravity times that time gives the
            // upward speed; distance 4, 速度 2 and 重力速度 10 give 4/2 × 5 - 0.25 = 9.75.
            子弹.高度速度 = Vector2.Distance(目标.transform.position, Data.transform.position) / 子弹.速度 * (子弹.重力速度 / 2f) - 子弹.高度;
            子弹.目标 = 目标.gameObject;
            if(Data.属性_动物类型 == 类型_动物.黑豹)
            {
                Data.状态_潜行时间 = 3;
                Data.状态_潜行 = false;
            }
        }
    }

    //攻击
    public void 攻击()
    {
        if (攻击间隔 < 攻击间隔_上限)
        {
            攻击间隔 += Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度 * Data.状态_攻击速度;
        }
        if (目标 != null)
        {
            // There is no extra margin here: a target beyond 攻击范围 is dropped at once.
            if (Vector2.Distance(Data.transform.position, 目标.transform.position) > 攻击范围)
            {
                Data.目标 = null;
                目标 = null;
                return;
            }
            if (目标.生命值 > 0)
            {
                Data.目标 = 目标;

                if ((目标.transform.position - Data.transform.position).normalized.x > 0)
                {
                    Data.transform.localScale = new Vector3(1, 1, 1);
                }
                else
                {
                    Data.transform.localScale = new Vector3(-1, 1, 1);
                }

                if (Vector2.Distance(Data.transform.position, 目标.transform.position) <= 攻击范围)
                {
                    if (攻击间隔 >= 攻击间隔_上限)
                    {
                        攻击间隔 = 0;
                        Data_Ani.SetTrigger("attack");
                    }
                }
            }
            else
            {
                Data.目标 = null;
                目标 = null;
                return;
            }
            if (武器旋转)
            {
                Vector2 方向 = (目标.transform.position - Data.transform.position).normalized;
                // Adding the facing scale times 90 cancels the sideways angle, so a target
                // straight left or right leaves the weapon at 0, while one up-right at 45° tilts
                // it to 45.
                float Z轴 = Vector2.SignedAngle(Vector2.up, 方向) + Data.transform.localScale.x * 90f;
                武器节点.rotation = Quaternion.Euler(0, 0, Z轴);
            }
        }
        else
        {
            武器节点.rotation = Quaternion.identity;
        }
    }

    //获取敌人
    private void 获取敌人()
    {
        if (Data.生命值 > 0)
        {
            // Without 锁定单个敌人 the scan runs on every call and switches to any closer live enemy;
            // nearness is measured from the weapon and range from the owner.
            if ((锁定单个敌人 && 目标 == null) || !锁定单个敌人)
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
