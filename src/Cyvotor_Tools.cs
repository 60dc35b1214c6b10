/*
 * Static helpers for Unity objects: formatting a second count as a zero-padded clock string,
 * setting a layer on a GameObject and, by recursion, on its whole child hierarchy, finding the
 * first camera whose culling mask renders an object's layer, and computing the four corners of a
 * perspective camera's view rectangle at a given distance. The helpers share no state and can be
 * called in any order.
 */
using UnityEngine;

/// <summary>
/// Extension method
/// </summary>
public static class Cyvotor_Tools {     

    /// <summary>
    ///Time according to seconds display
    /// </summary> 
    /// <param name="second">Seconds</param> 
    /// <returns>Time string</returns> 
    public static string TimeString(int second)
    {
        // Defaults to the full hour:minute:second form.
        return TimeString(second, 3);
    }

    /// <summary>
    /// Time according to seconds display
    /// </summary>
    /// <param name="second">Seconds</param>
    /// <param name="strCount">Shows how many digits(1:Second 2:Minute:Second 3:Hour:Minute:Second)</param> 
    /// <returns>Time string</returns> 
    public static string TimeString(int second, int strCount)
    {
        string hour = "00";
        // Integer division splits the total; e.g. 3725 seconds gives h = 1, m = (3725 - 3600) / 60
        // = 2, s = 5, formatted "01:02:05".
        int h = second / 3600;
        if (h != 0)
        {
            // Single digits get a leading zero; hours of 100 or more keep all their digits, so
            // that field widens.
            if (h.ToString().Length == 1) hour = "0" + h.ToString();
            else hour = h.ToString();
        }

        string minute = "00";
        int m = (second - h * 3600) / 60;
        if (m != 0)
        {
            if (m.ToString().Length == 1) minute = "0" + m.ToString();
            else minute = m.ToString();
        }

        string sec = "00";
        int s = second - h * 3600 - m * 60;
        if (s != 0)
        {
            if (s.ToString().Length == 1) sec = "0" + s.ToString();
            else sec = s.ToString();
        }

        // With strCount 1 or 2 the higher units are dropped rather than folded in, so 3725 with
        // strCount 2 gives "02:05". Any value other than 1 or 2 gives the three-part form.
        switch (strCount)
        {
            case 1:
                return sec;
            case 2:
                return minute + ":" + sec;
            default:
                return hour + ":" + minute + ":" + sec;
        }
    }    
	
	public static void SetLayer(this GameObject go, int layerID)
	{
		SetLayer(go, layerID, true);
	}
	
	/// <summary>
	/// Sets the layer id to the game object and Chi Qiju objectlayerIDValue
	/// </summary>
	public static void SetLayer(this GameObject go, int layerID, bool setChildLayer)
	{
		// Layers run 0 to 31; a larger id leaves the object and its children unchanged.
		if(layerID > 31)
		{
			return;
		}
		go.layer = layerID;
		if(setChildLayer)
		{
			// Recurses depth-first, so every descendant, not just direct children, gets the layer.
			for(int i=0; i<go.transform.childCount; i++)
			{
				Transform trans = go.transform.GetChild(i);
				SetLayer(trans.gameObject, layerID, true);
			}
		}
	}

    /// <summary>
    /// Given GameObject, get Camera
    /// </summary>
    /// <param name="obj">GameObject</param>
    /// <returns>Camera</returns>
    public static Camera GetGameObjectCamera(this GameObject obj)
    {
        if (Camera.allCamerasCount > 0)
        {
            for (int i = 0; i < Camera.allCamerasCount; i++)
            {
                Camera cam = Camera.allCameras[i];
                int camLayer = cam.cullingMask;
                int layer = obj.layer;
                // Tests each of the 32 mask bits, and only the bit matching the object's layer can
                // return, so the first camera in Camera.allCameras that renders that layer wins.
                // The result is null when no camera does.
                for (int l = 0; l < 32; l++)
                {
                    int n = (camLayer >> l) & 1;
                    if (n == 1 && l == layer)
                    {
                        return cam;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Camera'sNear4Face
    /// </summary>
    /// <param name="theCamera">Camera</param>
    /// <param name="distance">Distance(1.0f)</param>
    public static Vector3[] GetCorners(this Camera theCamera, float distance)
    {
        Transform camtransform = theCamera.transform;
        Vector3[] corners = new Vector3[4];
        // Half the vertical field of view in radians; its tangent times distance gives half the
        // view height at that distance, and multiplying by aspect gives half the width.
        float fov = theCamera.fieldOfView * 0.5f * Mathf.Deg2Rad;
        float aspect = theCamera.aspect;

        float height = distance * Mathf.Tan(fov);
        float width = height * aspect;

        // Result order is top-left, top-right, bottom-left, bottom-right, each offset forward by
        // distance from the camera position.
        corners[0] = camtransform.position - (camtransform.right * width);
        corners[0] += camtransform.up * height;      
        corners[0] += camtransform.forward * distance;

        corners[1] = camtransform.position + (camtransform.right * width);
        corners[1] += camtransform.up * height;         
        corners[1] += camtransform.forward * distance;

        corners[2] = camtransform.position - (camtransform.right * width);
        corners[2] -= camtransform.up * height;
        corners[2] += camtransform.forward * distance;

        corners[3] = camtransform.position + (camtransform.right * width);
        corners[3] -= camtransform.up * height;
        corners[3] += camtransform.forward * distance;

        return corners;
    }	
}
