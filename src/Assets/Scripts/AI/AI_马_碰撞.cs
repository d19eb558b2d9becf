/*
 * Handles this object's 2D collisions: when it hits an object tagged "敌人" that has an AI_单位 not
 * marked 标签_大型单位 and has a Rigidbody2D, it deals fixed damage if the impact is hard enough and
 * plays a random attack sound.
 */
using UnityEngine;

public class AI_马_碰撞 : MonoBehaviour
{
    public AudioSource Data_Audio;
    public Rigidbody2D Data_Rig;
    /// <summary>
    /// 音效_攻击
    /// </summary>
    public AudioClip[] 音效_攻击;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// 碰撞器碰撞中
    /// </summary>
    /// <param name="collision">碰撞器</param>
    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag== "敌人")
        {
            AI_单位 单位 = collision.transform.GetComponent<AI_单位>();
            if (单位!=null)
            {
                if (!单位.标签_大型单位)
                {
                    if (collision.transform.GetComponent<Rigidbody2D>()!=null)
                    {
                        // The impact strength is twice the relative collision speed, capped at 5,
                        // so a relative speed of 3 gives 6 and is cut to 5.
                        float Data_力度 = collision.relativeVelocity.magnitude * 2;
                        if (Data_力度>5)
                        {
                            Data_力度 = 5;
                        }
                        // After the cap the value can reach this branch only when it equals 5, so
                        // the hit needs a relative speed of at least 2.5; a speed of 2 gives 4 and
                        // does nothing.
                        if (Data_力度 >= 5)
                        {
                            // With the cap, the arguments passed here are always 5 and 10.
                            单位.受伤(Data_力度, Data_力度 * 2, this.transform);
                            if (音效_攻击.Length > 0)
                            {
                                // The integer Random.Range excludes its upper bound, so the index
                                // stays within the array.
                                Data_Audio.clip = 音效_攻击[Random.Range(0, 音效_攻击.Length)];
                                Data_Audio.Play();
                            }
                        }
                       
                    }
                   
                }
               
            }
        }
    }
}
