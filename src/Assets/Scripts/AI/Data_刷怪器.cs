/*
 * Runs enemy waves: each frame it checks whether the current wave has ended, then spawns enemies
 * on a timer. 开始 starts a round: it activates the spawner, sets a 5-unit delay and loads the four
 * enemy prefabs and per-wave counts from a Resources prefab named after the shop's wave counter.
 * The four count lists are indexed by 波数_当前波数, and spawning decrements them, so each list needs an
 * entry for every index from 0 to 波数_最大波数. When the last wave's enemies are gone, it either
 * declares victory or advances the wave counter, reloads the data and deactivates until 开始 is
 * called again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 刷怪器
/// </summary>
public class Data_刷怪器 : MonoBehaviour
{
    /// <summary>
    /// 房子
    /// </summary>
    public AI_单位 房子;
    /// <summary>
    /// 敌人1
    /// </summary>
    public GameObject 敌人1;
    /// <summary>
    /// 敌人2
    /// </summary>
    public GameObject 敌人2;
    /// <summary>
    /// 敌人3
    /// </summary>
    public GameObject 敌人3;
    /// <summary>
    /// 敌人4
    /// </summary>
    public GameObject 敌人4;
    /// <summary>
    /// 波数_敌人数量
    /// </summary>
    public List<int> 波数_敌人数量1=new List<int>();
    /// <summary>
    /// 波数_敌人数量
    /// </summary>
    public List<int> 波数_敌人数量2 = new List<int>();
    /// <summary>
    /// 波数_敌人数量
    /// </summary>
    public List<int> 波数_敌人数量3 = new List<int>();
    /// <summary>
    /// 波数_敌人数量
    /// </summary>
    public List<int> 波数_敌人数量4 = new List<int>();
    /// <summary>
    /// 敌人出现位置
    /// </summary>
    public Transform[] 敌人出现位置;
    /// <summary>
    /// 敌人出现位置2
    /// </summary>
    public Transform 敌人出现位置2;
    /// <summary>
    /// 敌人出现位置3
    /// </summary>
    public Transform 敌人出现位置3;
    /// <summary>
    /// 波数_当前波数
    /// </summary>
    public int 波数_当前波数;
    /// <summary>
    /// 波数_最大波数
    /// </summary>
    public int 波数_最大波数;
    /// <summary>
    /// 波数_敌人出击间隔
    /// </summary>
    public float 波数_敌人出击间隔;
    /// <summary>
    /// 波数_敌人出击间隔上限
    /// </summary>
    public float 波数_敌人出击间隔上限;
    /// <summary>
    /// 波间隔
    /// </summary>
    public float 波间隔;
    /// <summary>
    /// 波数_敌人出击
    /// </summary>
    public bool 波数_敌人出击;
    /// <summary>
    /// 波数_激活
    /// </summary>
    public bool 波数_激活;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // The wave check runs before spawning, so a wave started here can begin its countdown in
        // the same frame.
        判定下一波();
        敌人出击();
    }
    /// <summary>
    /// 读取波敌人
    /// </summary>
    public void 读取波敌人()
    {
        Data_刷怪器 本波数据 = Resources.Load<GameObject>("刷怪器_第"+ Data_商店.GetMannger.属性_波数+"波").GetComponent<Data_刷怪器>();
        敌人1 = 本波数据.敌人1;
        敌人2 = 本波数据.敌人2;
        敌人3 = 本波数据.敌人3;
        敌人4 = 本波数据.敌人4;
        波数_最大波数 = 本波数据.波数_最大波数;
        // The lists are cleared and refilled with copied int values, so the decrements made while
        // spawning never change the loaded prefab's own lists.
        波数_敌人数量1.RemoveRange(0, 波数_敌人数量1.Count);
        波数_敌人数量2.RemoveRange(0, 波数_敌人数量2.Count);
        波数_敌人数量3.RemoveRange(0, 波数_敌人数量3.Count);
        波数_敌人数量4.RemoveRange(0, 波数_敌人数量4.Count);
        波数_敌人数量1.AddRange(本波数据.波数_敌人数量1);
        波数_敌人数量2.AddRange(本波数据.波数_敌人数量2);
        波数_敌人数量3.AddRange(本波数据.波数_敌人数量3);
        波数_敌人数量4.AddRange(本波数据.波数_敌人数量4);
    }
    /// <summary>
    /// 判定下一波
    /// </summary>
    public void 判定下一波()
    {
        if (波数_激活)
        {
            // Losing is checked only while active, and deactivating stops 游戏失败 from being called
            // again on later frames.
            if (房子.生命值<=0)
            {
                Data_商店.GetMannger.游戏失败();
                波数_激活 = false;
            }
        }
        if (!波数_敌人出击)
        {
            if (波数_激活)
            {
                // The next step waits until no object tagged "敌人" is left in the scene.
                if (GameObject.FindGameObjectsWithTag("敌人").Length <= 0)
                {
                    if (波数_当前波数 >= 波数_最大波数)
                    {
                        // Victory comes only once the shop's wave counter is at least 10; below
                        // that, the counter advances and the next wave data is loaded.
                        if (Data_商店.GetMannger.属性_波数 >= 10)
                        {
                            Data_商店.GetMannger.胜利();
                        }
                        else
                        {
                            波数_当前波数 = 0;
                            Data_商店.GetMannger.开始下一波();
                            读取波敌人();
                        }

                        // In both branches the spawner stays inactive afterwards, so nothing more
                        // happens until 开始 sets 波数_激活 again.
                        波数_激活 = false;
                    }
                    else
                    {
                        // This gives a 5-unit countdown before the wave's first spawn; the index
                        // moves on, so wave 0 is used only by the first start.
                        波间隔 = 5;
                        波数_当前波数++;
                        波数_敌人出击 = true;
                    }

                }
            }
        }


    }
    /// <summary>
    /// 敌人出击
    /// </summary>
    public void 敌人出击()
    {
        // The spawn-interval timer uses plain Time.deltaTime, while the wave delay below is scaled
        // by the game speed, so only the delay speeds up with the game.
        波数_敌人出击间隔 += Time.deltaTime;
        波间隔 -= Time.deltaTime* Mannger_游戏管理器.GetMannger.游戏速度;
        if (波数_敌人出击)
        {
            if (波数_敌人出击间隔 >= 波数_敌人出击间隔上限)
            {
                // This stays true only if no enemy type has a prefab with a positive count left;
                // any type still owed clears it, even while the delay is running.
                bool 检查是否完成了敌人出击 = true;
                if (敌人1 != null && 波数_敌人数量1[波数_当前波数] > 0)
                {
                    if (波间隔 <= 0)
                    {
                        // The integer Random.Range(-2, 2) gives a vertical offset of -2, -1, 0 or
                        // 1.
                        Instantiate(敌人1, 敌人出现位置[Random.Range(0, 敌人出现位置.Length)].position + new Vector3(0, Random.Range(-2, 2), 0), Quaternion.identity);
                        // The timer is reset only after the gate above has been passed, so in one
                        // frame each type with enemies left can still spawn one.
                        波数_敌人出击间隔 = 0;
                        波数_敌人数量1[波数_当前波数] -= 1;
                    }
                    检查是否完成了敌人出击 = false;
                }
                if (敌人2 != null && 波数_敌人数量2[波数_当前波数] > 0)
                {
                    if (波间隔 <= 0)
                    {
                        Instantiate(敌人2, 敌人出现位置[Random.Range(0, 敌人出现位置.Length)].position + new Vector3(0, Random.Range(-2, 2), 0), Quaternion.identity);
                        波数_敌人出击间隔 = 0;
                        波数_敌人数量2[波数_当前波数] -= 1;
                    }
                    检查是否完成了敌人出击 = false;
                }
                if (敌人3 != null && 波数_敌人数量3[波数_当前波数] > 0)
                {
                    if (波间隔 <= 0)
                    {
                        Instantiate(敌人3, 敌人出现位置[Random.Range(0, 敌人出现位置.Length)].position + new Vector3(0, Random.Range(-2, 2), 0), Quaternion.identity);
                        波数_敌人出击间隔 = 0;
                        波数_敌人数量3[波数_当前波数] -= 1;
                    }
                    检查是否完成了敌人出击 = false;
                }
                if (敌人4 != null && 波数_敌人数量4[波数_当前波数] > 0)
                {
                    if (波间隔 <= 0)
                    {
                        Instantiate(敌人4, 敌人出现位置[Random.Range(0, 敌人出现位置.Length)].position + new Vector3(0, Random.Range(-2, 2), 0), Quaternion.identity);
                        波数_敌人出击间隔 = 0;
                        波数_敌人数量4[波数_当前波数] -= 1;
                    }
                    检查是否完成了敌人出击 = false;
                }
                if (检查是否完成了敌人出击)
                {
                    波数_敌人出击 = false;
                }
            }
        }
    }
    /// <summary>
    /// 开始
    /// </summary>
    public void 开始()
    {
        // 开始 neither resets 波数_当前波数 nor checks the counts, so the first spawns use whatever index
        // is current, 0 on the first start.
        波间隔 = 5;
        波数_激活 = true;
        波数_敌人出击 = true;
        读取波敌人();
    }
}
