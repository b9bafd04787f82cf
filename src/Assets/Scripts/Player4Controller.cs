/// <summary>
/// Inherits all of Player1Controller's steering, fall check and look from playerValue.
/// </summary>
public class Player4Controller : Player1Controller { }
