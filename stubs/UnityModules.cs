// Stand-ins for Unity's UI, event system, scene management and ads modules: only what the
// scripts name. Scenes are not loaded and no ads are shown here.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}
}

// healthTruck names these namespaces and calls nothing in them.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
	}
}
