/*
 * Returns this pooled player to ObjectPool once its AudioSource stops, resetting volume to 1 and
 * disabling itself.
 */
using UnityEngine;

public class 音频销毁脚本 : MonoBehaviour
{
    public AudioSource 音频源;
    public bool 是否全局暂停;


    private void Start()
    {
        音频源 = GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        if (!音频源.isPlaying && !是否全局暂停) 
        {
            音频源.volume = 1;
            是否全局暂停 = false;
            ObjectPool.Instance.PushObject(gameObject);
            this.enabled = false;
        }
    }
}
