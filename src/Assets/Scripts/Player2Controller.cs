/// <summary>
/// Adds nothing to Player1Controller; its playerValue picks this ball's axes and saved look.
/// </summary>
public class Player2Controller : Player1Controller { }
