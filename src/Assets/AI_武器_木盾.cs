using UnityEngine;

/**************
 * 
 * 木盾武器 AI
 * 
 * ************/

public class AI_武器_木盾 : AI_武器_主_近战
{
    public void Start()
    {
        base.Start();
        // Armor is added rather than set, so it stacks with other gear.
        Data.护甲 += 2;
    }

    // Update is called once per frame
    void Update()
    {

    }

}
