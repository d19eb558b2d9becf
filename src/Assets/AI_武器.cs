using UnityEngine;

/**************
 * 
 * 武器 AI
 * 
 * ************/

public class AI_武器 : MonoBehaviour
{
    [Header("组件")]
    public Transform 武器节点;

    [Header("属性")]
    public bool 武器旋转; //武器是否旋转
    public bool 大型武器; //是否为大型武器

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //事件
    public void 事件(string T)
    {
        // Calls the method named T on every component of this object. For example, "伤害" reaches
        // the weapon's damage method.
        gameObject.SendMessage(T);
    }

    //旋转重置
    public void 旋转重置()
    {
        // Puts the weapon back at world-space zero rotation.
        transform.rotation = Quaternion.identity;
    }

}
