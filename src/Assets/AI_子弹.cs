/*
 * Moves a projectile across the ground plane while simulating a separate height arc on its child
 * image, and damages AI_单位 components it touches. Each FixedUpdate can re-aim at 目标 and moves by
 * 速度 scaled by the game manager's 游戏速度. It then integrates 高度 under 重力速度 and destroys the object
 * once height reaches zero. 生命值 counts how many live units the projectile may still hit.
 */
using UnityEngine;

/**************
 * 
 * 子弹 AI
 * 
 * ************/

public class AI_子弹 : MonoBehaviour
{
    [Header("数据")]
    private protected AudioSource Data_Audio; //音效播放器

    [Header("组件")]
    public Transform 图像; //图片

    [Header("属性")]
    public float 生命值; //道具的生命值
    public float 攻击力; //攻击力
    public float 击退; //伤害击退
    public float 高度; //高度
    public float 高度速度; //高度速度
    public float 速度; //道具的运动速度
    public float 重力速度; //重力速度
    public bool 追踪 = true; //是否追踪
    public Vector2 方向; //道具的方向
    public GameObject 目标; //道具的目标

    [Header("音效")]
    public AudioClip[] 音效_攻击; //攻击音效

    void Awake()
    {
        Data_Audio = transform.GetComponent<AudioSource>();
    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void FixedUpdate()
    {
        if (目标 != null && 追踪)
        {
            // Re-aiming every step makes the projectile home in on a moving target; with 追踪 off it
            // keeps the 方向 it was given.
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

        // Height is advanced before gravity is applied: 高度 0.25, 高度速度 9.75, 重力速度 10 and a 0.02
        // step at 游戏速度 1 give 高度 0.445 and 高度速度 9.55.
        高度 += 高度速度 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度;
        图像.transform.localPosition = new Vector3(0, 高度, 0);
        高度速度 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度 * 重力速度;

        // Landing ends the projectile whether or not it hit anything.
        if (高度 <= 0f)
        {
            高度 = 0;
            Destroy(gameObject);
        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (生命值 > 0)
        {
            AI_单位 单位 = collision.GetComponent<AI_单位>();
            if (单位 != null)
            {
                if (单位.生命值 > 0)
                {
                    生命值 -= 1;
                    单位.受伤(攻击力, 击退, transform);
                    if(音效_攻击.Length > 0)
                    {
                        // The sound plays from its own short-lived object, so it keeps playing
                        // after the projectile is destroyed; that object is removed after the
                        // clip's length.
                        GameObject 音效物体 = new GameObject();
                        AudioSource 音效播放器 = 音效物体.AddComponent<AudioSource>();
                        音效播放器.clip = 音效_攻击[Random.Range(0, 音效_攻击.Length)];
                        音效播放器.Play();
                        Destroy(音效物体, 音效播放器.clip.length);
                    }
                    if (生命值 <= 0)
                    {
                        Destroy(gameObject);
                    }
                }
            }
        }
    }

}
