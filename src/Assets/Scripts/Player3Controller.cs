/// <summary>
/// Behaves exactly as Player1Controller, reading the inputs and skins named by playerValue.
/// </summary>
public class Player3Controller : Player1Controller { }
