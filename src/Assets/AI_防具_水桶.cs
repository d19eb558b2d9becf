using UnityEngine;

/**************
 * 
 * 桶 AI
 * 
 * ************/

public class AI_防具_水桶 : AI_防具
{
    // Start is called before the first frame update
    void Start()
    {
        防具节点 = transform.parent;
        // Assumes the unit sits three parents up. Both bonuses are added once, on Start.
        Data = transform.parent.parent.parent.GetComponent<AI_单位>();
        Data.护甲 += 2;
        Data.击退抗性 += 2;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
