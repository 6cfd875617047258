/*
 * Groups the player's three actions, each bound to one control path, and enables or disables them
 * together so that InputAction.Set finds or skips all of them at once.
 */
using UnityEngine.InputSystem;

// The class that Unity generates from the project's input actions, written plainly.
public class PlayerInputActions
{
    public PlayerActions Player = new PlayerActions();

    public class PlayerActions
    {
        public InputAction Move = new InputAction("<Gamepad>/leftStick");
        public InputAction Run = new InputAction("<Keyboard>/leftShift");
        public InputAction Interact = new InputAction("<Keyboard>/e");

        public void Enable()
        {
            Move.Enable();
            Run.Enable();
            Interact.Enable();
        }

        /// <summary>
        /// Removes each action from the enabled set, so Set no longer fires its events.
        /// </summary>
        public void Disable()
        {
            Move.Disable();
            Run.Disable();
            Interact.Disable();
        }
    }
}
