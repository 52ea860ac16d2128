// Stand-in for UnityEngine.EventSystems: the pointer data and the pointer handler interfaces. The
// host's part fills the data and calls the handlers as the gaze pointer would.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public GameObject pointerEnter;
        public Vector2 position;
        public Camera enterEventCamera;
        public Camera pressEventCamera;
    }

    public interface IEventSystemHandler { }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
