// The start: does Unity's part (objects, input, frames, trigger messages) and prints the results.
using System;
using UnityEngine;
using static UnityEngine.InputSystem.InputAction;

static class Program
{
    /// <summary>
    /// These control paths are what InputAction.Set matches against each enabled action, and they
    /// equal the paths that PlayerInputActions binds.
    /// </summary>
    public const string Move = "<Gamepad>/leftStick", Run = "<Keyboard>/leftShift", Interact = "<Keyboard>/e";

    public static GameObject CreatePlayer()
    {
        GameObject player = new GameObject();
        // These three are added before PlayerMovement2D, and AddComponent runs Awake and OnEnable
        // at once, so those methods can already get them.
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        PlayerMovement2D movement = player.AddComponent<PlayerMovement2D>();
        // These are assigned after AddComponent returns, so they are still unset while the
        // component's Awake and OnEnable run; the sign starts hidden.
        movement.energyBar = new GameObject().transform;
        movement.pressESign = new GameObject();
        movement.pressESign.SetActive(false);
        player.AddComponent<RoomTracker>();
        return player;
    }

    public static Collider2D CreateTrigger(string name, string tag)
    {
        return new GameObject { name = name, tag = tag }.AddComponent<Collider2D>();
    }

    public static void Step(GameObject player, float seconds)
    {
        // One step covers all the time given: deltaTime is set once and read by both calls, with
        // FixedUpdate first as in Unity's frame order, and components lacking a method are
        // skipped.
        Time.deltaTime = seconds;
        player.SendMessage("FixedUpdate");
        player.SendMessage("Update");
    }

    public static void Enter(GameObject player, Collider2D trigger)
    {
        // Delivers both the first-contact message and one Stay, so code that reacts to either one
        // sees the trigger.
        player.SendMessage("OnTriggerEnter2D", trigger);
        player.SendMessage("OnTriggerStay2D", trigger);
    }

    private static void Main()
    {
        GameObject player = CreatePlayer();
        PlayerMovement2D movement = player.GetComponent<PlayerMovement2D>();
        Collider2D chest = CreateTrigger("Chest", "Interactable"), edge = CreateTrigger("Edge", "Bounds");
        Collider2D cellar = CreateTrigger("Cellar", "Room");
        chest.gameObject.AddComponent<InteractableItem>().onInteract.AddListener(() => Console.WriteLine("The chest opens"));

        // Steps first, then prints; the bar prints as hidden while its object is inactive, and the
        // room prints empty while none is tracked.
        void Show(string what, float seconds = 0.5f)
        {
            Step(player, seconds);
            Transform bar = movement.energyBar;
            Console.WriteLine($"{what}: {player.GetComponent<Rigidbody2D>().velocity} walking {player.GetComponent<Animator>().GetBool("isWalking")}"
                + $" flipX {player.GetComponent<SpriteRenderer>().flipX} bar {(bar.gameObject.activeSelf ? bar.localScale : "hidden")}"
                + $" sign {movement.pressESign.activeSelf} camera {GameManager.CameraCanMove} room {player.GetComponent<RoomTracker>().currentRoom?.gameObject.name}");
        }

        Set(Move, new Vector2(1f, 0f));
        Show("Right");
        Set(Move, new Vector2(0f, 1f));
        Show("Up");
        Set(Run, 1f);
        Show("Run 1 s", 1f);
        Show("Run 2 s", 1f);
        Show("Hold Run, locked", 1f);
        Show("Refilled", 1.5f);
        // Releasing and then pressing sends canceled, then started and performed again, which
        // counts as a new press.
        Set(Run, 0f);
        Set(Run, 1f);
        Show("Run again");
        Set(Run, 0f);
        Set(Move, new Vector2(-1f, 0f));
        Show("Walk left");
        Set(Move, Vector2.zero);
        Show("Stop");

        Enter(player, chest);
        Show("At the chest");
        Set(Interact, 1f);
        player.SendMessage("OnTriggerExit2D", chest);
        Set(Interact, 1f);
        Enter(player, edge);
        Show("E, leave, E, edge");
        player.SendMessage("OnTriggerExit2D", edge);
        Enter(player, CreateTrigger("Hall", "Room"));
        Enter(player, CreateTrigger("Bush", "Untagged"));
        Show("Hall, then a bush");
        Enter(player, cellar);
        player.SendMessage("OnTriggerExit2D", cellar);
        Show("Cellar, then out");

        // After OnDisable, the Run and Move changes below are expected to have no effect, as in
        // the first test.
        player.SendMessage("OnDisable");
        Set(Run, 1f);
        Set(Move, new Vector2(1f, 0f));
        Show("Disabled, Run and right");
    }
}
