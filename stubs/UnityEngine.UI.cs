// Stand-in for Unity's UI (UnityEngine.UI) and its event system (UnityEngine.EventSystems), which
// no registry serves: images, toggles (in groups) and buttons, clicked by the host as a pointer
// click would, and the event data of a drag.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Selectable : Behaviour
	{
		protected bool clickable { get { return isActiveAndEnabled; } }
		public void Select() { EventSystem.current.SetSelectedGameObject(gameObject); }
	}

	public class Button : Selectable
	{
		public UnityEvent onClick = new UnityEvent();
		public void OnPointerClick(PointerEventData eventData)
		{
			if (clickable) onClick.Invoke();
		}
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		private bool bison;
		private ToggleGroup togglegroup;

		public ToggleGroup group
		{
			get { return togglegroup; }
			set { togglegroup = value; value.toggles.Add(this); }
		}

		// Setting the value calls the listeners only when it changes; in a group, the toggle that
		// was on is switched off (and its listeners called) first.
		public bool isOn
		{
			get { return bison; }
			set
			{
				if (bison == value) return;
				bison = value;
				if (value && togglegroup) togglegroup.NotifyToggleOn(this);
				onValueChanged.Invoke(value);
			}
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if (!clickable || (bison && togglegroup && !togglegroup.allowSwitchOff)) return;
			isOn = !isOn;
		}
	}

	public class ToggleGroup : Behaviour
	{
		public bool allowSwitchOff;
		internal List<Toggle> toggles = new List<Toggle>();
		public void NotifyToggleOn(Toggle toggle)
		{
			foreach (Toggle other in toggles.ToArray()) if (other != toggle) other.isOn = false;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current = new EventSystem();
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
	}

	public class PointerEventData
	{
		public Vector2 position;
		public PointerEventData(EventSystem eventSystem) { }
	}
}
