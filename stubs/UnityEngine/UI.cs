/*
 * Stand-in for the game engine's UI (UnityEngine.UI): text, buttons and input fields as components
 * that hold state.
 */
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}
}
