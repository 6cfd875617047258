/*
 * Drives a fresh player through Program's helpers and checks its walking, running, energy bar,
 * facing, interaction, camera flag and room tracking. xUnit builds a new PlayerTests for each
 * test, so the player field is new each time, while GameManager's flag is static and carries over
 * from one test to the next.
 */
using UnityEngine;
using Xunit;
using static Program;
using static UnityEngine.InputSystem.InputAction;

// One class, so that the tests sharing static state do not run at once.
public class PlayerTests
{
    private readonly GameObject player = CreatePlayer();
    private PlayerMovement2D Movement => player.GetComponent<PlayerMovement2D>();

    private void Walk(float x, float y)
    {
        Set(Move, new Vector2(x, y));
        Step(player, 0.5f);
    }

    private void PressRun(float seconds)
    {
        Set(Run, 1f);
        Step(player, seconds);
    }

    private void AssertVelocity(float x)
    {
        Assert.Equal(new Vector2(x, 0f), player.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void WalkStopsAndIgnoresInputWhenDisabled()
    {
        Walk(1f, 0f);
        AssertVelocity(5f);
        Walk(0f, 0f);
        AssertVelocity(0f);
        Walk(1f, 0f);
        // After OnDisable, the Run press and the zero Move are expected to change nothing, so
        // velocity stays at the walking 5.
        player.SendMessage("OnDisable");
        PressRun(0.5f);
        Walk(0f, 0f);
        AssertVelocity(5f);
    }

    [Fact]
    public void RunLocksUntilFullRefillAndNewPress()
    {
        Walk(1f, 0f);
        PressRun(2f);
        AssertVelocity(7.5f);
        // Run stays held through these 2 s; the press that follows is expected to leave walking
        // speed 5, and only the next press, a second later, brings back 7.5.
        Step(player, 2f);
        PressRun(0.5f);
        Step(player, 0.5f);
        AssertVelocity(5f);
        PressRun(0.5f);
        AssertVelocity(7.5f);
        // Releasing Run sends canceled, which is expected to drop the speed back to 5.
        Set(Run, 0f);
        Step(player, 0.5f);
        AssertVelocity(5f);
    }

    [Fact]
    public void EnergyBar()
    {
        Transform bar = Movement.energyBar;
        Step(player, 0.5f);
        Assert.False(bar.gameObject.activeSelf);
        PressRun(1f);
        Assert.True(bar.gameObject.activeSelf);
        Assert.Equal(new Vector3(1f, 0.375f, 1f), bar.localScale);
    }

    [Fact]
    public void NoEnergyBarIsAllowed()
    {
        // There is no assertion: the test passes as long as running without a bar throws nothing.
        Movement.energyBar = null;
        PressRun(1f);
    }

    [Fact]
    public void WalkAnimationAndFacing()
    {
        Animator animator = player.GetComponent<Animator>();
        SpriteRenderer sprite = player.GetComponent<SpriteRenderer>();
        Walk(1f, 0f);
        // Moving straight up is expected to keep the flipX that moving right set.
        Walk(0f, 1f);
        Assert.True(sprite.flipX && animator.GetBool("isWalking"));
        Walk(-1f, 0f);
        Assert.False(sprite.flipX);
        Walk(0f, 0f);
        Assert.False(animator.GetBool("isWalking"));
    }

    [Fact]
    public void InteractOnlyWhileTouching()
    {
        int calls = 0;
        Collider2D chest = CreateTrigger("Chest", "Interactable");
        chest.gameObject.AddComponent<InteractableItem>().onInteract.AddListener(() => calls++);
        Enter(player, chest);
        Assert.True(Movement.pressESign.activeSelf);
        Set(Interact, 1f);
        // Leaving hides the sign, and the press after it must not reach the chest, so calls stays
        // 1.
        player.SendMessage("OnTriggerExit2D", chest);
        Assert.False(Movement.pressESign.activeSelf);
        Set(Interact, 1f);
        Assert.Equal(1, calls);
    }

    [Fact]
    public void CameraBounds()
    {
        Collider2D edge = CreateTrigger("Edge", "Bounds");
        Enter(player, edge);
        // The flag is static, so exiting must set it back to true.
        Assert.False(GameManager.CameraCanMove);
        player.SendMessage("OnTriggerExit2D", edge);
        Assert.True(GameManager.CameraCanMove);
    }

    [Fact]
    public void RoomTracking()
    {
        Collider2D hall = CreateTrigger("Hall", "Room");
        Enter(player, hall);
        // Neither an Untagged trigger nor leaving the hall is expected to change the current room;
        // Assert.Same checks it is the hall's Transform by reference.
        Enter(player, CreateTrigger("Bush", "Untagged"));
        player.SendMessage("OnTriggerExit2D", hall);
        Assert.Same(hall.transform, player.GetComponent<RoomTracker>().currentRoom);
    }
}
