/*
 * Makes a flag draggable and keeps its draw order in step with its position. Each frame, its
 * sprite and canvas get the sorting order -y*100 + x*10, with each term cut to an int, so (2,
 * -1.5) gives 150 + 20 = 170 and lower flags draw above higher ones. A left-click on its collider
 * stores the grab offset and sets 点击, release clears it, and while it is set the flag follows the
 * cursor.
 */
using UnityEngine;
using UnityEngine.UI;

public class Data_旗帜 : MonoBehaviour
{
    public Transform 图像;
    public Transform UI;
    public Text 显示数字;
    public int 数字 = 0;
    public Vector3 偏移;
    public bool 点击;

    // Start is called before the first frame update
    void Start()
    {
        // The number is written to the label only here, and Update does not refresh it.
        显示数字.text = 数字.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // 图像层级
        图像.GetComponent<SpriteRenderer>().sortingOrder = (int)(-this.transform.position.y * 100) + (int)(this.transform.position.x * 10);
        // Ui层级
        UI.GetComponent<Canvas>().sortingOrder = (int)(-this.transform.position.y * 100) + (int)(this.transform.position.x * 10);

        if (Input.GetMouseButtonDown(0))
        {
            Vector3 clickPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Collider2D[] hitColliders = Physics2D.OverlapPointAll(clickPosition);
            foreach (Collider2D hitCollider in hitColliders)
            {
                if (hitCollider.transform == this.transform)
                {
                    // The offset keeps the grabbed point under the cursor instead of snapping the
                    // flag's pivot to it.
                    偏移 = this.transform.position - clickPosition;
                    点击 = true;
                    break;
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (点击)
            {
                点击 = false;
            }
        }
        if (点击)
        {
            Vector3 newPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The z value is zeroed before the offset is added, and the flag keeps its own z.
            newPosition = new Vector3(newPosition.x, newPosition.y, 0) + 偏移;
            this.transform.position = new Vector3(newPosition.x, newPosition.y, this.transform.position.z);
        }
    }
}
