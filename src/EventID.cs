/// <summary>
/// Event identifiers with fixed numbers; the default value zero is None.
/// </summary>
public enum EventID
{
    None = 0,
    OnMoveLeft = 1,
    OnMoveRight = 2,
    OnRotateHead = 3,
    OnRotateBack = 4,
    OnDropButton = 5,
    OnAddCoin = 6,
    OnGameOver = 7,
}
