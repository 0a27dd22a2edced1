// Stand-in for Unity's engine: the few UnityEngine.UI components the scripts use.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color = Color.white;
    }

    public class Image : Component
    {
        public Sprite sprite, overrideSprite;
        public float fillAmount = 1;
        /// <summary>
        /// This does nothing here. Unity resizes the RectTransform to the sprite's native pixel
        /// size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Button : Component
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        internal override void Fresh() => onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<UnityAction> calls = new List<UnityAction>();
            public void AddListener(UnityAction call) => calls.Add(call);
            public void Invoke()
            {
                foreach (var c in calls.ToArray()) c();
            }
        }
    }

    public class CanvasScaler : Component
    {
        public float scaleFactor = 1;
    }
}
