// Stands in for the Unity engine's UI text: a component that holds the text it shows.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}
