using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Reads pointer drags into inputVector, which Horizontal and Vertical expose.
/// </summary>
public class Joystick : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
    [SerializeField] private RectTransform background = null;
    [SerializeField] private RectTransform handle = null;
    private RectTransform baseRect = null;
    private Canvas canvas;

    private Camera cam = null;
    public Vector2 inputVector; 

    private const float handleRange = 0.6f;


    public float Horizontal { get { return (inputVector.x); } }
    public float Vertical { get { return (inputVector.y); } }

    Vector2 pos;

    private void Start()
    {
        baseRect = GetComponent<RectTransform>();
        Canvas canvas = gameObject.GetComponentInParent<Canvas>();
        if(canvas == null)
        {
            Debug.LogError("The joystick is not placed inside canvas.");
        }
        // The background pivot sits at 20% from its lower-left corner.
        Vector2 center = new Vector2(0.2f, 0.2f);
        background.pivot = center;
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
        handle.anchoredPosition = Vector2.zero;
    }
    public void OnDrag(PointerEventData eventData)
    {
        // Each component is the pointer's fraction of screen size, 0 to 1. A drag at (0.8, 0.9)
        // has length 1.20, so the clamp gives about (0.66, 0.75).
        inputVector = new Vector2(eventData.position.x / Screen.width, eventData.position.y / Screen.height);
        inputVector = Vector2.ClampMagnitude(inputVector, 1);
    }
}
