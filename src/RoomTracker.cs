using UnityEngine;

public class RoomTracker : MonoBehaviour
{
    // Цей об'єкт зберігатиме поточну кімнату, у якій знаходиться сопливий:
    public Transform currentRoom;

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Leaving a room does not clear it, so the last room entered is kept.
        if (other.CompareTag("Room"))
        {
            currentRoom = other.transform;
        }
    }
}
