using UnityEngine;
using UnityEngine.Events;

// What objects tagged "Interactable" carry; the scene wires the action.
public class InteractableItem : MonoBehaviour, IInteractable
{
    public UnityEvent onInteract = new UnityEvent();

    public void TriggerAction()
    {
        onInteract.Invoke();
    }
}
