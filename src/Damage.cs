using UnityEngine;

public class damage_holder : MonoBehaviour {
	public int Damage = 10;
}

/// <summary>
/// The damage a "Bullet" object deals to the soldier it enters.
/// </summary>
public class Damage : damage_holder {
}
