using UnityEngine;

public class Mannger_游戏管理器 : MonoBehaviour
{
    public float 索敌范围;
    // 单例
    public static Mannger_游戏管理器 GetMannger;
    // 游戏变量
    public float 游戏速度;
    // 加载变量
    public Transform 房子位置;
    // 空间范围
    public float 家园x上限 = -2.5f;
    public float 家园x下限 = -9f;

    public float 家园y上限 = 3.25f;
    public float 家园y下限 = -7f;

    // 检测时间
    public float 检测_时间上限 = 1f;
    public float 检测_时间点 = 0;
    public float 检测_时间间隔 = 0.1f;

    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        // Other scripts reach this component through GetMannger; setting it in Awake makes it
        // ready before any Start runs.
        GetMannger = this;
    }


    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
