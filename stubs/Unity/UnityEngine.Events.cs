/*
 * A stand-in for Unity's events (UnityEngine.Events), not the engine: the listeners that a scene
 * wires to a button or an event trigger.
 */
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call)
        {
            calls += call;
        }

        public void Invoke()
        {
            calls?.Invoke();
        }
    }
}
