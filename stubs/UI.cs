// Stand-in for Unity's UI, events and scene-management modules: Image, Text, Button, Slider,
// UnityEvent and SceneManager.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);
		public void RemoveAllListeners() => listeners.Clear();
		public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		float fill = 1;
		public Sprite sprite;
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Slider : MonoBehaviour
	{
		/// <summary>
		/// A plain field here: Unity's Slider clamps value to its minValue and maxValue and raises
		/// onValueChanged.
		/// </summary>
		public float value;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string name) => Application.LoadLevel(name);
	}
}
