// Stand-in for Unity's UI and event types (UnityEngine.UI Text/Image/Button, UnityEngine.Events,
// and the pointer down/up of UnityEngine.EventSystems.EventTrigger), as the scenes wire them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }

		/// <summary>Runs each listener; one that throws is logged and the others still run, as in Unity.</summary>
		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToList())
			{
				try { call(); }
				catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message); }
			}
		}

		internal UnityEvent Copy(Func<UnityAction, UnityAction> remap)
		{
			UnityEvent copy = new UnityEvent();
			copy.listeners.AddRange(listeners.Select(remap));
			return copy;
		}
	}
}

namespace UnityEngine.EventSystems
{
	using UnityEngine.Events;

	/// <summary>Press-and-hold control: one event when the finger goes down on it, one when it lifts.</summary>
	public class EventTrigger : Behaviour
	{
		public UnityEvent pointerDown = new UnityEvent();
		public UnityEvent pointerUp = new UnityEvent();
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent();
	}
}
