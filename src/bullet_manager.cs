/// <summary>
/// Holds the damage one golden bullet deals.
/// </summary>
public class bullet_manager : Singleton<bullet_manager> {
	public float bullet_damage_capacity = 100f;

	public static bullet_manager Instance {
		get { return (bullet_manager)mInstance; }
	}
}
