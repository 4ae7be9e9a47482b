// Stand-in for Unity's UI components: their values only; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Scrollbar : Behaviour
	{
		float current;
		public readonly ScrollEvent onValueChanged = new ScrollEvent();

		// A change of value calls the listeners.
		public float value
		{
			get { return current; }
			set
			{
				float v = System.Math.Clamp(value, 0f, 1f);
				if (v == current) return;
				current = v;
				onValueChanged.Invoke(v);
			}
		}

		public class ScrollEvent
		{
			readonly List<System.Action<float>> listeners = new List<System.Action<float>>();
			public void AddListener(System.Action<float> call) { listeners.Add(call); }
			public void Invoke(float v) { foreach (var l in listeners) l(v); }
		}
	}
}
