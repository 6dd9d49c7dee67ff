/// <summary>
/// Carries the player's health between ScPlayer.GetSave and LoadSave.
/// </summary>
public class ScPlayerSave {
	public int health;
}
