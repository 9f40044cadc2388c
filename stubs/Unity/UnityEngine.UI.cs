/*
 * A stand-in for Unity's UI (UnityEngine.UI), not the engine. A click selects the button's object,
 * then runs its listeners only while it is active in the hierarchy and interactable.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1f;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
        public Image image => GetComponent<Image>();

        public void OnPointerClick(PointerEventData eventData)
        {
            EventSystem.current.SetSelectedGameObject(gameObject);
            if (gameObject.activeInHierarchy && interactable)
            {
                onClick.Invoke();
            }
        }
    }

    public class InputField : Component
    {
    }
}
