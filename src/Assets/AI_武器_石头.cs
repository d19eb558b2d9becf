using UnityEngine;

/**************
 * 
 * 石头武器 AI
 * 
 * ************/

public class AI_武器_石头 : AI_武器_投射物
{

}
