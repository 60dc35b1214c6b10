/*
 * Keeps a static handle to the last-awakened instance and, on each UpdateWind call, rolls a random
 * wind in the XY plane and passes its direction and intensity to any onWindUpdate subscribers.
 */
using UnityEngine;

public class Wind : MonoBehaviour
{
    public delegate void OnWindUpdate(Vector3 dir, float intensity);
    public static Wind instance;

    public OnWindUpdate onWindUpdate;

    public ShootingWind _gameWind;
    bool haveWind = true;
    float minWindIntensity = 10;
    float maxWindIntensity = 60;

    private void Awake()
    {
        instance = this;
    }

    public void UpdateWind()
    {
        if (!haveWind)
        {
            return;
        }
            
        _gameWind = new ShootingWind();
        // Z is zero, so the wind lies in the XY plane, with each other axis drawn from -1 to 1
        // before normalizing.
        _gameWind.direction = new Vector3(Random.Range(-1f,1f),Random.Range(-1f,1f),0).normalized;
        // Float Random.Range gives an intensity from 10 to 60.
        _gameWind.intensity = Random.Range(minWindIntensity, maxWindIntensity);
        if (onWindUpdate != null)
        {
            onWindUpdate.Invoke(_gameWind.direction, _gameWind.intensity);
        }
    }
}
