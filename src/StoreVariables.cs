/// <summary>
/// The store's selected double power-up, shared by its buttons; null when none is chosen.
/// </summary>
public static class StoreVariables
{
	public static PowerUp doublePowerUp;
}
