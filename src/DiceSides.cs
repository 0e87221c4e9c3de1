/*
 * Swaps this object's sprite between the sides entry at diceIndex and startSide, using the
 * SpriteRenderer that Awake caches.
 */
using UnityEngine;

public class DiceSides : MonoBehaviour
{
    SpriteRenderer spriteRenderer;

    public Sprite[] sides;
    public Sprite startSide;
    public int diceIndex;

    public void ToggleFace (bool showFace)
    {
        if (showFace)
        {
            // diceIndex must lie within the sides array, or this throws.
            spriteRenderer.sprite = sides[diceIndex];
        }
        else
        {
            spriteRenderer.sprite = startSide;
        }
    }

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

}
