using UnityEngine;

/**************
 * 
 * 牛仔帽 AI
 * 
 * ************/

public class AI_防具_牛仔帽 : AI_防具
{
    // Start is called before the first frame update
    void Start()
    {
        防具节点 = transform.parent;
        Data = transform.parent.parent.parent.GetComponent<AI_单位>();
        // Multiplies, so bonuses compound: an interval of 1.0 becomes 0.75, and two hats give
        // 0.5625.
        Data.属性加成_手枪攻击间隔乘数 *= 0.75f;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
