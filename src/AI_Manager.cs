using UnityEngine;

/// <summary>
/// turn on and off AI version
/// </summary>

public class AI_Manager : MonoBehaviour
{
}
