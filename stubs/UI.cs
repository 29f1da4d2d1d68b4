// Stand-in for the Unity engine, not the engine itself: the UI and TextMesh Pro components, which
// only hold what the scripts set (nothing is drawn).
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : EventSystems.UIBehaviour
    {
        public Color color = Color.white;
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Selectable : EventSystems.UIBehaviour
    {
        public bool interactable = true;

        public Image image => GetComponent<Image>();
    }

    public class Button : Selectable { }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        public string text = "";

        public void SetText(string sourceText) => text = sourceText;

        // Clears the drawn glyphs; the text itself stays.
        public void ClearMesh() { }
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TextMeshPro : TMP_Text { }
}

namespace UnityEngine.InputSystem
{
    /// <summary>The value of an input action, as PlayerInput sends it with OnMovement.</summary>
    public class InputValue
    {
        private readonly object value;

        /// <summary>Stand-in only: the host builds the value it sends.</summary>
        public InputValue(object value) { this.value = value; }

        public T Get<T>() where T : struct => value is T t ? t : default;
    }
}

// Only imported by the scripts, which use no type of them; a namespace needs one type to exist.
namespace Pathfinding { internal static class Namespace { } }
namespace UnityEngine.Tilemaps { internal static class Namespace { } }
namespace UnityEngine.UIElements { internal static class Namespace { } }
