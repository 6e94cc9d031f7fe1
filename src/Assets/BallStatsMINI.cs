/// <summary>
/// Serializable record of one shot's distance, height and remaining distance to the target.
/// </summary>
[System.Serializable]
public class BallStatsMINI
{
    public float distance;
    public float height;
    public float etaisyys;  // etäisyys kohteeseen
}
