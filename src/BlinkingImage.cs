/*
 * Toggles an Image between two sprites. A swap happens on the first LateUpdate after the timer
 * passes the interval, and the count then restarts from zero.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class BlinkingImage : MonoBehaviour
{
    public Sprite spriteOn;
    public Sprite spriteOff;

    public float blinkingSpeed = 1f;

    private float blinkTimer;
    private float blinkLimit;

    private Image im;

    void Awake()
    {
        im = GetComponent<Image>();

        // Copied once, so changing blinkingSpeed later has no effect.
        blinkLimit = blinkingSpeed;
    }

    void LateUpdate()
    {
        blinkTimer += Time.deltaTime;

        if(blinkTimer > blinkLimit)
        {
            blinkTimer = 0;

            SwapSprites();
        }
    }

    void SwapSprites()
    {
        if(im.sprite == spriteOff)
        {
            im.sprite = spriteOn;
        }
        else
        {
            im.sprite = spriteOff;
        }
    }
}
