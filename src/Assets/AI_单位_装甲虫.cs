/*
 * Drives an area-attack melee enemy through the AI_单位 on the same object. Target search runs on a
 * repeating timer whose start is staggered through shared manager fields. Each physics step, 攻击
 * chases the held target, triggers "attack" once in range with a full cooldown, or walks toward
 * the manager's 房子位置 when no target is held. 伤害 plays a random sound and then damages every player
 * unit inside a slightly enlarged 攻击范围, with damage falling off after the third unit hit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//AI脚本挂载在角色模板上
    public class AI_单位_装甲虫 : MonoBehaviour
    {
        //组件
        private AI_单位 Data;
        private AudioSource Data_Audio;

        #region 单位属性
        //近战
        public float 攻击力;//近战攻击伤害倍率
        public float 攻击范围;
        public float 攻击间隔_上限;
        public float 攻击间隔;
        public float 视野;
        public float 击退;
        #endregion
        #region 行为
        //攻击行为参数
        public AI_单位 目标;
        #endregion
        #region 效果
        //近战攻击
        #endregion
        #region 音效
        public AudioClip[] 音效_攻击;
        #endregion

        void Start()
        {
            Mannger_游戏管理器 mannger = Mannger_游戏管理器.GetMannger;
            // Each unit starts its repeating scan at the manager's 检测_时间点, then advances that
            // shared offset by one frame's deltaTime, wrapping to 0 past 检测_时间上限, so units spawned
            // together scan at different times. For example, with 时间点 0.5 and deltaTime 0.02, this
            // unit waits 0.5 s and the next one 0.52 s.
            InvokeRepeating("获取敌人", mannger.检测_时间点, mannger.检测_时间间隔);
            mannger.检测_时间点 += Time.deltaTime;
            if (mannger.检测_时间点 > mannger.检测_时间上限)
            {
                mannger.检测_时间点 = 0;
            }
            Data = transform.GetComponent<AI_单位>();
            Data_Audio = transform.GetComponent<AudioSource>();
        }

        void Update()
        {
        }
        private void FixedUpdate()
        {
            if (Data != null && Data.生命值 > 0)
            {
                攻击();
            }
        }

        public void 伤害()
        {
            // The sound plays on every call, whether or not anything is in range; an empty clip
            // array plays nothing.
            if (音效_攻击.Length > 0)
            {
                Data_Audio.clip = 音效_攻击[UnityEngine.Random.Range(0, 音效_攻击.Length)];
                Data_Audio.Play();
            }
            GameObject[] Enemy = GameObject.FindGameObjectsWithTag("玩家单位");
            if (Enemy.Length != 0)
            {
                int count = 0;
                for (int i = 0; i < Enemy.Length; i++)
                {
                    // The hit radius is 1.05 times 攻击范围 around this unit, regardless of the held
                    // 目标.
                    if (Vector3.Distance(transform.position, Enemy[i].transform.position) < 攻击范围 * 1.05f)
                    {
                        AI_单位 单位 = Enemy[i].GetComponent<AI_单位>();
                        // Health and stealth are not checked here, so any object with an AI_单位 in
                        // range counts toward the first three hits.
                        if (单位 != null)
                        {
                            // The first three units hit take full damage, and the rest take a
                            // quarter. With 攻击力 20 and five units in range, the damage is 20, 20,
                            // 20, 5, 5. Order follows the array from FindGameObjectsWithTag, not
                            // distance.
                            if (count >= 3)
                            {
                                单位.受伤(攻击力 * 0.25f, 击退, transform);
                            }
                            else
                            {
                                单位.受伤(攻击力, 击退, transform);
                            }
                            count++;
                        }
                    }
                }
            }

        }


        #region 轨迹行为
        #region 攻击
        private void 攻击()
        {
            #region 计时器
            if (攻击间隔 < 攻击间隔_上限)
            {
                // Scaled by game speed and 状态_攻击速度, so a stun freezes the cooldown.
                攻击间隔 += Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度 * Data.状态_攻击速度;
            }
            #endregion
            if (目标 != null)
            {
                // A target beyond 视野 is dropped along with the copy in Data.目标, and the step ends
                // there.
                if (Vector2.Distance(transform.position, 目标.transform.position) > 视野)
                {
                    Data.目标 = null;
                    目标 = null;
                    return;
                }
                if (目标.生命值 > 0 && 目标.状态_潜行 == false)
                {
                    Data.目标 = 目标;
                    var dir = (目标.transform.position - this.transform.position).normalized;
                    if (dir.x > 0)
                    {
                        transform.localScale = new Vector3(1, 1, 1);
                    }
                    else
                    {
                        transform.localScale = new Vector3(-1, 1, 1);
                    }
                    if (Vector2.Distance(transform.position, 目标.transform.position) > 攻击范围)
                    {
                        // Force times mass gives an acceleration independent of body mass.
                        Data.Data_Rig.AddForce(dir * Data.速度 * Mannger_游戏管理器.GetMannger.游戏速度 * Data.状态_移动速度 * this.transform.GetComponent<Rigidbody2D>().mass);
                        Data.Data_Ani.SetBool("walk", true);
                    }
                    else
                    {
                        // In range, the unit stops walking and triggers "attack" only with a full
                        // cooldown, which is then reset to 0.
                        if (攻击间隔 >= 攻击间隔_上限)
                        {
                            攻击间隔 = 0;
                            Data.Data_Ani.SetTrigger("attack");
                        }
                        Data.Data_Ani.SetBool("walk", false);
                    }
                }
                else
                {
                    Data.目标 = null;
                    目标 = null;
                }
            }
            else
            {
                // With no target, the unit heads for the manager's 房子位置 and flips to face it.
                var dir = (Vector2)(Mannger_游戏管理器.GetMannger.房子位置.position - this.transform.position).normalized;
                if (dir.x > 0)
                {
                    transform.localScale = new Vector3(1, 1, 1);
                }
                else
                {
                    transform.localScale = new Vector3(-1, 1, 1);
                }
                Data.Data_Rig.AddForce(dir * Data.速度 * Mannger_游戏管理器.GetMannger.游戏速度 * Data.状态_移动速度 * this.transform.GetComponent<Rigidbody2D>().mass);
                Data.Data_Ani.SetBool("walk", true);
            }
        }
        #endregion
        #endregion
        #region 事件检测
        //友军
        #region 获取信息
        //获取附近的玩家单位信息
        private void 获取敌人()
        {
            // Scans all objects tagged 玩家单位, keeping those within 视野 that carry an AI_单位, are
            // alive and are not stealthed.
            GameObject[] Enemy = GameObject.FindGameObjectsWithTag("玩家单位");
            if (Enemy.Length != 0)
            {
                for (int i = 0; i < Enemy.Length; i++)
                {
                    if (Vector2.Distance(transform.position, Enemy[i].transform.position) < 视野)
                    {
                        AI_单位 单位 = Enemy[i].GetComponent<AI_单位>();
                        if (单位 != null && 单位.生命值 > 0 && 单位.状态_潜行 == false)
                        {
                            if (目标 == null)
                            {
                                目标 = 单位;
                            }
                            else
                            {
                                // A current target is replaced only by a strictly closer
                                // candidate; clearing it is left to 攻击.
                                if (Vector2.Distance(transform.position, Enemy[i].transform.position) < Vector2.Distance(transform.position, 目标.transform.position))
                                {
                                    目标 = 单位;
                                }
                            }
                        }
                    }
                }


            }
        }
        #endregion
        #endregion
    }
