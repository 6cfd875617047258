/// <summary>
/// Holds one static flag that starts true; Bounds triggers toggle it.
/// </summary>
public static class GameManager
{
    public static bool CameraCanMove = true;
}
