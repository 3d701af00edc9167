// Stand-in for Unity's UI and events (UnityEngine.UI, UnityEngine.Events): the components' state
// and their events, with nothing drawn.
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;
        public void AddListener(UnityAction<T0> call) => calls += call;
        public void Invoke(T0 arg0) => calls?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();

        // As in Unity, a copy keeps none of the listeners that code added.
        internal override Component Copy()
        {
            Button copy = (Button)base.Copy();
            copy.onClick = new UnityEvent();
            return copy;
        }
    }

    public class Image : Behaviour { public Sprite sprite; }

    public class Text : Behaviour { public string text; }

    public class Outline : Behaviour { }

    public class Scrollbar : Behaviour { public float value; }

    public class ScrollRect : Behaviour { public Scrollbar horizontalScrollbar, verticalScrollbar; }

    public class Slider : Behaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        /// <summary>Setting a new value calls onValueChanged.</summary>
        public float value
        {
            get => current;
            set
            {
                if (current == value) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
