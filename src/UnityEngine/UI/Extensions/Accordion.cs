/*
 * Settings for an accordion group: a transition mode, either Instant or Tween, and its duration.
 * Both are serialized for the inspector and exposed through properties. The required layout group,
 * size fitter and toggle group are added alongside it.
 */
namespace UnityEngine.UI.Extensions
{
    [AddComponentMenu("UI/Extensions/Accordion/Accordion Group")]
    [RequireComponent(typeof(VerticalLayoutGroup), typeof(ContentSizeFitter), typeof(ToggleGroup))]
    public class Accordion : MonoBehaviour
    {
        // Enum which defines the UI transition method.
	    public enum Transition { Instant, Tween }

        // Editable properties.
        [SerializeField] private Transition                              m_Transition;
        /// <summary>
        /// This default applies to new components; values saved in the inspector replace it.
        /// </summary>
        [SerializeField] private float                                   m_TransitionDuration    = 0.3f;
     

        // Interface access methods for properties.
        public Transition transition { get { return m_Transition; } set { m_Transition = value; } }
        public float transitionDuration { get { return m_TransitionDuration; } set { m_TransitionDuration = value; } }
       
       
    }

}
