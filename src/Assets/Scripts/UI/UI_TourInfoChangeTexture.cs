/*
 * Caches every Image under this object once in Awake; both Change methods then set one given
 * sprite on all of them.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_TourInfoChangeTexture : MonoBehaviour
{
    [HideInInspector]
    public Image[] guiRes;

    private void Awake()
    {
        // This includes the object's own Image. The default overload skips inactive children, so
        // Images that become active later are not in guiRes.
        this.guiRes = base.GetComponentsInChildren<Image>();
    }

    /// <summary>
    /// ChangeRed and ChangeBlack do the same thing; the caller chooses the look through the sprite
    /// it passes.
    /// </summary>
    public void ChangeRed(Sprite sp)
    {
        for (int i = 0; i < this.guiRes.Length; i++)
        {
            this.guiRes[i].sprite = sp;//改变第i个guiRes的sprite
        }
    }

    public void ChangeBlack(Sprite sp)
    {
        for (int i = 0; i < this.guiRes.Length; i++)
        {
            this.guiRes[i].sprite = sp;
        }
    }
}
