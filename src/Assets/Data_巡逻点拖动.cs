using UnityEngine;

/// <summary>
/// Handle whose x position sets 家园x上限 every frame and drags 目标 along the x axis.
/// </summary>
public class Data_巡逻点拖动 : MonoBehaviour
{
    public Transform 目标;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // 强制X轴重合
        目标.transform.position = new Vector3(this.transform.position.x, 目标.transform.position.y, 目标.transform.position.z);
        // 导入变量
        Mannger_游戏管理器.GetMannger.家园x上限 = this.transform.position.x;
    }

    private void OnMouseDrag()
    {
        // 获取鼠标的二维位置
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Only x is used; z is zeroed to keep a plane position.
        mousePos = new Vector3(mousePos.x, mousePos.y, 0);
        // 应用上下限制
        if (mousePos.x < Mannger_游戏管理器.GetMannger.家园x下限)
        {
            mousePos = new Vector3(Mannger_游戏管理器.GetMannger.家园x下限, mousePos.y, mousePos.z);
        }
        // 修改位置
        this.transform.position = new Vector3(mousePos.x, this.transform.position.y, this.transform.position.z);
    }
}
