/// <summary>
/// One update for an online game; nothing reads its contents yet.
/// </summary>
[System.Serializable]
public class MMOUpdate {
}
