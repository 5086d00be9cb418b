// Stand-in for UnityEngine.EventSystems: the pointer and drag interfaces, sent by the host's typed input.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void OnDestroy()
        {
        }
    }

    public class BaseEventData
    {
    }

    public enum MoveDirection
    {
        Left,
        Up,
        Right,
        Down,
        None
    }

    /// <summary>
    /// Unity's constructor takes an EventSystem; this one needs none, and its members are plain
    /// fields, not properties.
    /// </summary>
    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public Vector2 pressPosition;
        public Vector2 delta;
        public GameObject pointerPress;
        public bool dragging;
    }
}
