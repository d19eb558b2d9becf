using UnityEngine;

/**************
 * 
 * 防具 AI
 * 
 * ************/

public class AI_防具 : MonoBehaviour
{
    [Header("组件")]
    public Transform 防具节点;

    [Header("数据")]
    private protected AI_单位 Data;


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
        // Calls the method named T on every component of this object; Unity reports an error if
        // none has it.
        gameObject.SendMessage(T);
    }
}
