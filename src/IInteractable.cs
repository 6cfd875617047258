/// <summary>
/// Declares one parameterless action, which InteractableItem implements by invoking its onInteract
/// event.
/// </summary>
public interface IInteractable
{
    void TriggerAction();
}
