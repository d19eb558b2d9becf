using UnityEngine;

/**************
 * 
 * 花环 AI
 * 
 * ************/

public class AI_防具_花环 : AI_防具
{
    // Start is called before the first frame update
    void Start()
    {
        防具节点 = transform.parent;
        Data = transform.parent.parent.parent.GetComponent<AI_单位>();
    }

    // Update is called once per frame
    void Update()
    {
        // Heals only while alive and stationary: 2 HP per second, times game speed, so speed 2
        // gives 4 per second.
        if(Data.生命值 > 0 && Data.状态_静止)
        {
            Data.生命值 += 2f * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度;
            // Clamps so regeneration never exceeds the maximum.
            if (Data.生命值 > Data.生命值上限)
            {
                Data.生命值 = Data.生命值上限;
            }
        }
    }
}
