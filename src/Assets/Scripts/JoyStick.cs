/*
 * On-screen stick: drags set a clamped horizontal axis and latch a jump that stays set, even after
 * release, until OnGroundReset clears it; the last awoken instance is reachable statically.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class JoyStick : MonoBehaviour, IDragHandler, IPointerUpHandler
{
    public static JoyStick instance;

    public float radius;
    float horizontal;
    bool jump;

    void Awake()
    {
        instance = this;
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 drag = eventData.position - (Vector2)transform.position;
        // With radius 100, a drag 150 px right gives 1 and 50 px left gives -0.5.
        horizontal = Mathf.Clamp(drag.x / radius, -1f, 1f);
        if (drag.y / radius > 0.5f)
        {
            jump = true;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        horizontal = 0;
    }

    public float Horizontal()
    {
        return horizontal;
    }

    public bool Vertical()
    {
        return jump;
    }

    public void OnGroundReset()
    {
        jump = false;
    }
}
