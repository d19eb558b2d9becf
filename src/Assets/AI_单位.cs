/*
 * Holds the shared state of one unit: health, team, armor, knockback resistance, and the per-frame
 * speed and visibility modifiers that type-specific behaviour components on the same object read
 * and write. 受伤 lowers health and pushes the body away from the attacker. Update turns health into
 * animator speed, the death animation, the health-bar widths and the sprite sort order. LateUpdate
 * calls 状态, which rebuilds 状态_攻击速度, 状态_移动速度 and 颜色_透明度 starting from 1 on every call, so those
 * modifiers hold only until its next run. FixedUpdate sizes the health bar and, for units flagged
 * 小动物, runs 巡逻 to follow a point offset from 旗帜.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//AI脚本挂载在角色模板上
    public class AI_单位 : MonoBehaviour
    {
        //组件
        public Rigidbody2D Data_Rig;//定义RB
        public Animator Data_Ani;//动画控制器
        public Transform Data_武器节点;
        public Transform Data_防具节点;

  
        //队伍
        public Transform 旗帜;
        /// <summary>
        /// Offset added to 旗帜's position to give the point 巡逻 walks to.
        /// </summary>
        public Vector2 旗帜点;
        public int 队伍;
        public Text 队伍文本;
        public 类型_动物 属性_动物类型;
        public 类型_武器 属性_武器类型;

        public SpriteRenderer 图像;
        public SpriteRenderer 武器;
        public SpriteRenderer 防具;
        public 类型_防具 属性_防具类型;

        public float 击退抗性;
        public float 护甲;

        public bool 小动物;
        public string 标签;
        public float 生命值上限;//生命值上限
        /// <summary>
        /// Trails 生命值 through a Lerp in Update and sets the width of 生命值条_过渡值, so lost health shows
        /// as a second bar that shrinks more slowly.
        /// </summary>
        public float 生命值显示;
        public float 生命值;//当前生命值
        public float 速度;
        public bool 标签_大型单位;
        public bool 标签_远程单位;

        /// <summary>
        /// Scaled seconds between recomputations of 巡逻点; 巡逻时间 accumulates toward it.
        /// </summary>
        private float 巡逻时间间隔 = 0.1f;
        private float 巡逻时间;
        #region 目标行为参数
        public AI_单位 目标;
        #endregion

        #region 矢量
        public Vector2 巡逻点;
        #endregion

        #region UI
        public Transform 生命值条;
        public Image 生命值条_生命值;
        public Image 生命值条_过渡值;
        #endregion

        #region 属性
        #region 攻击相关
        public bool 可装备大型武器;
        public float 属性加成_手枪攻击间隔乘数 = 1;
        public float 属性加成_手枪攻击间隔;
        public float 属性加成_近战伤害乘数 = 1;
        public float 属性加成_近战攻击间隔;
        #endregion
        #endregion

        #region 状态

        #region 颜色
        public float 颜色_透明度 = 1;
        #endregion
        #region 持续状态
        #region 移动
        /// <summary>
        /// 状态 resets these multipliers to 1 on every call, then lowers them by unit type and timed
        /// states. The behaviour scripts multiply their movement force and attack timers by them,
        /// so a value of 0 freezes both.
        /// </summary>
        public float 状态_移动速度 = 1;
        public float 状态_攻击速度 = 1;
        /// <summary>
        /// Set by 状态 for 黑豹 once 状态_潜行时间 has run out; enemy scripts neither pick nor keep a target
        /// with this flag.
        /// </summary>
        public bool 状态_潜行;
        public bool 状态_静止;
        #endregion
        #region 步枪
        public bool 状态_步枪开火减速;
        #endregion
        #region 火箭筒
        public bool 状态_火箭筒开火减速;
        #endregion
        #region 受伤
        /// <summary>
        /// Seconds left of the red hurt tint; 受伤 sets it to 0.25 and 状态 counts it down at game
        /// speed.
        /// </summary>
        public float 状态_受伤;
        #endregion
        #region 眩晕
        /// <summary>
        /// Seconds of stun left; while it is positive, 状态 zeroes both speed multipliers.
        /// </summary>
        public float 状态_眩晕;
        #endregion
        #region 潜行
        public float 状态_潜行时间;
        #endregion
        #endregion
        #endregion

        #region 公共方法
        #region 受伤
        public void 受伤(float 伤害, float 击退, Transform 攻击者)
        {
            // Integer Random.Range excludes its upper bound, so it returns one of 0..4. A cat
            // therefore ignores one hit in five entirely: no health loss, no tint and no
            // knockback.
            if (属性_动物类型 == 类型_动物.猫咪 && UnityEngine.Random.Range(0, 5) == 1)
            {
                return;
            }
            状态_受伤 = 0.25f;
            // Armor subtracts flatly, but every hit costs at least 1. For example, 伤害 10 against
            // 护甲 3 removes 7, while 伤害 3 against 护甲 3 removes 1.
            if (伤害 - 护甲 > 1)
            {
                生命值 -= 伤害 - 护甲;
            }
            else
            {
                生命值 -= 1;
            }
            if (生命值 < 0)
            {
                生命值 = 0;
            }
            if (Data_Rig != null)
            {
                var dir = (Vector2)(transform.position - 攻击者.position).normalized;
                // Resistance is subtracted from the push, which is then clamped to 0..10. For
                // example, 击退 5 with 击退抗性 2 gives 3, and 击退 15 with no resistance gives 10.
                击退 -= 击退抗性;
                if (击退 < 0)
                {
                    击退 = 0;
                }
                if (击退 > 10)
                {
                    击退 = 10;
                }
                // The direction points from the attacker to this unit. An impulse of 击退 times mass
                // changes velocity by exactly 击退, so heavy and light units get the same speed
                // change.
                Data_Rig.AddForce(1 * dir * 击退 * Data_Rig.mass, ForceMode2D.Impulse);
            }
        }
        #endregion
        #region 死亡
        public void 死亡()
        {
            Destroy(gameObject);
        }
        #endregion
        #endregion
        #region 私有方法
        #region 移动
        #region 巡逻
        void Start()
        {
            // 巡逻点 starts at the spawn position and is first replaced by the flag point after one
            // 巡逻时间间隔.
            巡逻点 = transform.position;
            // The trailing bar starts equal to health, so it does not animate on spawn.
            生命值显示 = 生命值;
            if (队伍文本 != null)
            {
                队伍文本.text = 队伍.ToString();
            }
        }
        #endregion
        #endregion
        private void LateUpdate()
        {
            // Runs after Update, so the modifiers it computes are the ones the following
            // FixedUpdate and Update read.
            状态();
        }

        void Update()
        {
            //动画
            if (生命值 > 0)
            {
                if (Data_Ani != null)
                {
                    // Animation speed follows both game speed and the movement multiplier, so a
                    // stunned unit (multiplier 0) freezes its animation.
                    Data_Ani.speed = Mannger_游戏管理器.GetMannger.游戏速度 * 状态_移动速度;
                }
            }
            else
            {
                // A dead unit has its collider turned off, and its animator speed is no longer
                // scaled by 状态_移动速度, so the death animation plays even while stunned.
                Collider2D collider = transform.GetComponent<Collider2D>();
                if (collider != null)
                {
                    collider.enabled = false;
                }
                if (Data_Ani != null)
                {
                    Data_Ani.speed = Mannger_游戏管理器.GetMannger.游戏速度;
                }
            }
            if (生命值 <= 0 && Data_Ani != null)
            {
                Data_Ani.SetBool("death", true);
            }
            #region 血条逻辑
            // Bar widths are fractions of 生命值上限; for example, 30 of 100 health gives an x scale of
            // 0.3.
            生命值条_生命值.transform.localScale = new Vector3(生命值 / 生命值上限, 1, 1);
            生命值条_过渡值.transform.localScale = new Vector3(生命值显示 / 生命值上限, 1, 1);
            // Each frame closes a Time.deltaTime*2 share of the gap, so the trailing bar eases
            // toward real health instead of jumping.
            生命值显示 = Mathf.Lerp(生命值显示, 生命值, Time.deltaTime * 2);
            #endregion
            #region 排序
            if (图像 != null)
            {
                // Lower units (smaller y) draw in front, and x adds a smaller tie-break. At x=2,
                // y=1.5 the body gets -150+20 = -130, the armor -129 and the weapon -128, so the
                // weapon draws over the armor and the armor over the body.
                图像.sortingOrder = (int)(-transform.position.y * 100) + (int)(transform.position.x * 10);
            }
            if (武器 != null)
            {
                武器.sortingOrder = (int)(-transform.position.y * 100) + (int)(transform.position.x * 10) + 2;
            }
            if (防具 != null)
            {
                防具.sortingOrder = (int)(-transform.position.y * 100) + (int)(transform.position.x * 10) + 1;
            }
            #endregion
        }
        #region 状态
        public void 状态()
        {
            // Resetting to defaults first keeps the reductions below from compounding across
            // frames.
            状态_攻击速度 = 1;
            状态_移动速度 = 1;
            颜色_透明度 = 1;
            #region 动物类型
            #region 猪
            if (属性_动物类型 == 类型_动物.猪)
            {
                // A pig carrying a weapon whose AI_武器 is marked 大型武器 moves at half speed.
                if (武器 != null && 武器.GetComponent<AI_武器>().大型武器)
                {
                    状态_移动速度 *= 0.5f;
                }
            }
            #endregion
            #region 黑豹
            if (属性_动物类型 == 类型_动物.黑豹)
            {
                // 状态_潜行时间 counts down at game speed; once it reaches 0, the panther turns half
                // transparent and is flagged as stealthed.
                if (状态_潜行时间 <= 0)
                {
                    颜色_透明度 = 0.5f;
                    状态_潜行 = true;
                }
                else
                {
                    状态_潜行时间 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度;
                }
            }
            #endregion
            #endregion
            #region 持续状态
            #region 眩晕
            if (状态_眩晕 > 0)
            {
                状态_眩晕 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度;
                // Stun zeroes both multipliers, and later multiplications such as the rifle slow
                // keep them at 0.
                状态_攻击速度 = 0;
                状态_移动速度 = 0;
            }
            #endregion
            #region 步枪
            if (状态_步枪开火减速)
            {
                状态_移动速度 *= 0.5f;
            }
            #endregion
            #endregion
            #region 颜色状态
            if (生命值 <= 0)
            {
                // A dead unit keeps whatever alpha its sprite already has, instead of being forced
                // to 1 or 0.5.
                颜色_透明度 = 图像.color.a;
            }
            if (状态_受伤 > 0)
            {
                状态_受伤 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度;
                if (图像 != null)
                {
                    // While 状态_受伤 is positive, the body and weapon are tinted red; the armor
                    // sprite keeps its color.
                    图像.color = new Color(1, 0.25f, 0.25f, 颜色_透明度);
                }
                if (武器 != null)
                {
                    武器.color = new Color(1, 0.25f, 0.25f, 颜色_透明度);
                }
            }
            else
            {
                if (图像 != null)
                {
                    图像.color = new Color(1, 1, 1, 颜色_透明度);
                }
                if (武器 != null)
                {
                    武器.color = new Color(1, 1, 1, 颜色_透明度);
                }
            }
            #endregion
        }
        #endregion
        private void FixedUpdate()
        {
            #region UI
            //血条
            生命值条.transform.localScale = new Vector3(transform.localScale.x * 0.01f, 0.01f, 0.01f);
            #endregion
            if (生命值 > 0 && 小动物)
            {
                巡逻();
            }
        }

        #region 运动
        #region 巡逻

        private void 巡逻()
        {
            #region 计时器
            if (巡逻时间 < 巡逻时间间隔)
            {
                // The timer advances by scaled time times the movement multiplier, so a stunned
                // unit stops refreshing its patrol point.
                巡逻时间 += Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度 * 状态_移动速度;
            }
            if (巡逻时间 >= 巡逻时间间隔)
            {
                巡逻时间 = 0;
                // Every 0.1 scaled seconds the point is re-read from the flag's current position
                // plus 旗帜点, so the unit follows a moving flag.
                巡逻点 = (Vector2)旗帜.transform.position + 旗帜点;
            }
            #endregion
            // Beyond 0.02 units, the unit is pushed toward the point and flipped to face it.
            // Inside that distance, it is snapped onto the point and marked still, which stops it
            // oscillating around the target.
            if (Vector2.Distance(transform.position, 巡逻点) > 0.02f)
            {
                状态_静止 = false;
                var dir = (巡逻点 - (Vector2)transform.position).normalized;
                if (dir.x > 0)
                {
                    transform.localScale = new Vector3(1, 1, 1);
                }
                else
                {
                    transform.localScale = new Vector3(-1, 1, 1);
                }
                Data_Rig.AddForce(dir * 速度 * Mannger_游戏管理器.GetMannger.游戏速度 * 状态_移动速度 * Data_Rig.mass);
                Data_Ani.SetBool("walk", true);
            }
            else
            {

                状态_静止 = true;
                transform.position = 巡逻点;
                Data_Ani.SetBool("walk", false);
            }
        }
        #endregion
        #endregion
        #endregion
    }
