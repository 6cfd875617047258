/*
 * Moves a 2D player with the Input System, adds a run mode limited by an energy pool, and lets the
 * player trigger an interactable object while overlapping it. Input callbacks, registered in
 * OnEnable, only store state in movementInput and isRunning. Update then spends or refills energy,
 * resizes the bar and sets animation and facing, while FixedUpdate turns the stored input into
 * Rigidbody2D velocity. Trigger callbacks pick the interaction target and toggle the static
 * GameManager.CameraCanMove flag.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class PlayerMovement2D : MonoBehaviour
{
    public float speed = 5f; 
    public float runMultiplier = 1.5f;
    public float energyMax = 100f;
    public float energyDrainRate = 50f; 
    public float energyRegenRate = 40f; 
    public Transform energyBar; 
    public GameObject pressESign;

    private PlayerInputActions inputActions; 
    private Rigidbody2D rb;
    private Vector2 movementInput;
    private float currentEnergy;
    private bool isRunning = false;
    /// <summary>
    /// Becomes false when energy reaches zero and true again only when energy refills to energyMax,
    /// so a drained player cannot run until fully recovered.
    /// </summary>
    private bool canRun = true;

    private IInteractable targetItem;
    public bool canPress = false;

    private Animator animator;
    private SpriteRenderer spriteRenderer;

    // ========================
    // МЕТОДИ ЖИТТЄВОГО ЦИКЛУ
    // ========================
    private void Awake()
    {
        inputActions = new PlayerInputActions();
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        currentEnergy = energyMax;
    }

    private void OnEnable()
    {
        // Вмикаємо карту "Player"
        inputActions.Player.Enable();
        inputActions.Player.Move.performed += OnMove;
        // Handling canceled with the same method makes releasing the keys read a zero vector,
        // which stops the player.
        inputActions.Player.Move.canceled += OnMove;
        // Running is granted only on started, so after a lockout the run key must be pressed again
        // once energy is full.
        inputActions.Player.Run.started += StartRunning;
        inputActions.Player.Run.canceled += StopRunning;
        inputActions.Player.Interact.performed += OnInteract;
    }

    private void OnDisable()
    {
        inputActions.Player.Move.performed -= OnMove;
        inputActions.Player.Move.canceled -= OnMove;
        inputActions.Player.Run.started -= StartRunning;
        inputActions.Player.Run.canceled -= StopRunning;
        inputActions.Player.Interact.performed -= OnInteract;
        inputActions.Player.Disable();
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("Interactable"))
        {
            targetItem = other.GetComponent<IInteractable>();
            canPress = true;
            pressESign.SetActive(true);
        }

        if (other.CompareTag("Bounds"))
        {
            GameManager.CameraCanMove = false; 
        }
    }


    private void OnTriggerExit2D(Collider2D collision)
    {
        // Runs for every collider left; while an interactable is still overlapped, OnTriggerStay2D
        // turns the prompt back on at the next physics step.
        canPress = false;
        pressESign.SetActive(false);
        if (collision.CompareTag("Bounds"))
        {
            GameManager.CameraCanMove = true;
        }
    }

    private void OnInteract(InputAction.CallbackContext context)
    {
        if (canPress)
        {
            targetItem.TriggerAction();
        }
    }

    // ========================
    // ОБРОБКА РУХУ
    // ========================
    private void Update()
    {
        HandleEnergy();
        UpdateEnergyBar();
        UpdateAnimatorAndFlip();
    }

    private void FixedUpdate()
    {
        MovePlayer();
    }

    // ========================
    // ІНТЕГРАЦІЯ З НОВИМ INPUT SYSTEM
    // ========================
    private void OnMove(InputAction.CallbackContext context)
    {
        movementInput = context.ReadValue<Vector2>();
    }

    private void StartRunning(InputAction.CallbackContext context)
    {
        if (canRun && currentEnergy > 0)
        {
            isRunning = true;
        }
    }

    private void StopRunning(InputAction.CallbackContext context)
    {
        isRunning = false;
    }

    // ========================
    // ЛОГІКА ЕНЕРГІЇ
    // ========================
    private void HandleEnergy()
    {
        if (isRunning)
        {
            // With the defaults, a full pool of 100 drains at 50 per second, giving 2 seconds of
            // running; refilling from 0 at 40 per second takes 2.5 seconds.
            currentEnergy -= energyDrainRate * Time.deltaTime;
            if (currentEnergy <= 0)
            {
                currentEnergy = 0;
                canRun = false;
                isRunning = false;
            }
        }
        else
        {
            currentEnergy += energyRegenRate * Time.deltaTime;
            if (currentEnergy >= energyMax)
            {
                currentEnergy = energyMax;
                canRun = true;
            }
        }
    }

    private void UpdateEnergyBar()
    {
        if (energyBar != null)
        {
            if (currentEnergy >= energyMax)
            {
                energyBar.gameObject.SetActive(false);  
            }
            else
            {
                energyBar.gameObject.SetActive(true);
                // Horizontal scale goes from 0 to 2 with the energy fraction, e.g. 50 of 100 gives
                // an x scale of 1, while y and z stay fixed.
                energyBar.localScale = new Vector3(currentEnergy / energyMax * 2f, 0.375f, 1f);
            }
        }
    }

    private void MovePlayer()
    {
        // With the defaults, running speed is 5 × 1.5 = 7.5 units per second.
        float currentSpeed = isRunning ? speed * runMultiplier : speed;
        // Velocity is overwritten every fixed step, so other forces on the body do not build up
        // horizontal or vertical speed.
        rb.velocity = movementInput * currentSpeed;
    }


    private void UpdateAnimatorAndFlip()
    {
        // Визначаємо, чи рухається гравець
        bool isMoving = movementInput != Vector2.zero;
        // The Animator needs a bool parameter named "isWalking".
        animator.SetBool("isWalking", isMoving);

        // Фліп за напрямком
        if (movementInput.x != 0)
        {
            // Faces right when x is positive; zero x leaves flipX as it was, so facing is kept
            // while idle or moving vertically.
            spriteRenderer.flipX = movementInput.x > 0;
        }
    }
}
