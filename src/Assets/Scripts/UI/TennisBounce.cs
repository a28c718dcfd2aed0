using UnityEngine;
/*
 * 网球弹跳的UI动画
 */
public class TennisBounce : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
