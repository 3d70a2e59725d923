/*
 * Turns a drag on a UI image into a stick reading. OnDrag measures the pointer against the
 * background's centre, stores a vector of length at most 1 in inputVector and moves the handle to
 * match. OnPointerUp drops both back to zero. SharkController reads the result through Horizontal
 * and Vertical.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
    [SerializeField] private RectTransform background = null;
    [SerializeField] private RectTransform handle = null;
    private RectTransform baseRect = null;
    private Canvas canvas;

    private Camera cam = null;
    public Vector2 inputVector; 

    /// <summary>
    /// The handle travels at most 60% of the background's radius.
    /// </summary>
    private const float handleRange = 0.6f;


    public float Horizontal { get { return inputVector.x; } }
    public float Vertical { get { return inputVector.y; } }

    Vector2 pos;

    private void Start()
    {
        baseRect = GetComponent<RectTransform>();
        canvas = gameObject.GetComponentInParent<Canvas>();
        if(canvas == null)
        {
            Debug.LogError("The joystick is not placed inside canvas.");
        }
        background.pivot = new Vector2(0.2f, 0.2f);
        if(canvas.renderMode == RenderMode.ScreenSpaceOverlay)
        {
            cam = canvas.worldCamera;
        }
       
    }
    public void OnPointerDown(PointerEventData eventData)
    {

    }
    public void OnPointerUp(PointerEventData eventData)
    {
        inputVector = Vector2.zero;
        handle.anchoredPosition = Vector2.zero;
    }
    public void OnDrag(PointerEventData eventData)
    {
        // The pointer's offset from the centre of the background over its radius, clamped to
        // length 1; the background's position is its pivot, and the handle follows the input.
        Vector2 radius = background.sizeDelta / 2;
        // With a 200 by 200 background and the 0.2 pivot set in Start, the centre is the position
        // plus (0.3, 0.3) times 200, that is 60 units up and to the right.
        Vector2 centre = (Vector2)background.position + (new Vector2(0.5f, 0.5f) - background.pivot) * background.sizeDelta;
        inputVector = new Vector2((eventData.position.x - centre.x) / radius.x, (eventData.position.y - centre.y) / radius.y);
        inputVector = Vector2.ClampMagnitude(inputVector, 1);
        // An input x of 1 with a radius of 100 places the handle 60 units to the right.
        handle.anchoredPosition = inputVector * radius * handleRange;
    }
}
