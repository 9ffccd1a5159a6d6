// A stand-in for the Unity engine's UI components, so the game's scripts run here. Nothing is drawn:
// each holds only the state the scripts read and write.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    /// <summary>Art is blank: an image is its colour.</summary>
    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
        public bool fillCenter = true;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class InputField : MonoBehaviour
    {
        public string text;
    }

    public class Slider : MonoBehaviour
    {
        public float minValue;
        public float maxValue = 1;
        public bool wholeNumbers;
        [SerializeField] float m_Value;

        /// <summary>Kept between minValue and maxValue, and whole where wholeNumbers is set.</summary>
        public float value
        {
            get => m_Value;
            set
            {
                float v = value < minValue ? minValue : value > maxValue ? maxValue : value;
                m_Value = wholeNumbers ? (float)System.Math.Round(v) : v;
            }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        internal readonly System.Collections.Generic.List<UnityAction> calls = new System.Collections.Generic.List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray()) call();
        }
    }
}
