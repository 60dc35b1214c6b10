/*
 * Component that holds one colour value, white unless set otherwise.
 */
using UnityEngine;

namespace NavMeshExtension
{
    public class PortalObject : MonoBehaviour
    {
        public Color color = Color.white;
    }
}
