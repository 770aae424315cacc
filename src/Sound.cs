/// <summary>
/// Sound identifiers with implicit values: Coin 0, GameOver 1, Ngaxe 2.
/// </summary>
public enum sound {
	Coin,
	GameOver,
	Ngaxe
}
