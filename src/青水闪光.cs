/*
 * Rotates t about Z to a random whole angle, 0 to 359.
 */
using UnityEngine;

public class 青水闪光 : MonoBehaviour
{
    public Transform t;
    public void 旋转()
    {
        t.eulerAngles = new Vector3(0, 0, Random.Range(0, 360));
    }
}
