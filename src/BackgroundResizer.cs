/*
 * Stretches this sprite on Awake so it fills the main orthographic camera's view, scaling width
 * and height separately.
 */
using UnityEngine;

public class BackgroundResizer : MonoBehaviour
{
    void Awake()
    {
        ResizeSpriteToScreen();
    }

    void ResizeSpriteToScreen()
    {
        var TheSprite = GetComponent<SpriteRenderer>();

        if (TheSprite == null)
        {
            return;
        }

        transform.localScale = new Vector3(1, 1, 1);

        var SpriteWidthInWorldSpace = TheSprite.sprite.bounds.size.x;
        var SpriteHeightInWorldSpace = TheSprite.sprite.bounds.size.y;

        double WorldScreenHeight = Camera.main.orthographicSize * 2.0;

        double WorldScreenWidth = WorldScreenHeight / Screen.height * Screen.width;
       
        // Example: orthographicSize 5 on a 1920x1080 screen gives a 17.78 by 10 view, so a 20x10
        // sprite gets scale 0.889 by 1; the aspect ratio is not kept.
        var ScaleXAxis = (float)WorldScreenWidth / SpriteWidthInWorldSpace;
        var ScaleYAxis = (float)WorldScreenHeight / SpriteHeightInWorldSpace;
        
        transform.localScale = new Vector3(ScaleXAxis, ScaleYAxis, 1);
    }
}
