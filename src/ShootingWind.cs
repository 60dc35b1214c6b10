using System;
using UnityEngine;

/// <summary>
/// 风的数据
/// </summary>
[Serializable]
public class ShootingWind
{
    /// <summary>
    /// 风向
    /// </summary>
    public Vector3 direction;

    /// <summary>
    /// 风力的大小
    /// </summary>
    public float intensity;
}
