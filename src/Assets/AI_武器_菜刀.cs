using UnityEngine;

/**************
 * 
 * 菜刀武器 AI
 * 
 * ************/

public class AI_武器_菜刀 : AI_武器_主_近战
{
    
}
