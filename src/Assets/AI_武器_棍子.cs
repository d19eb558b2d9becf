using UnityEngine;

/**************
 * 
 * 棍子武器 AI
 * 
 * ************/

public class AI_武器_棍子 : AI_武器_主_近战
{

}
